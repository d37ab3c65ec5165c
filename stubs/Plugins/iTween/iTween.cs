// Stand-in for iTween: MoveTo, RotateTo and ScaleTo run by an iTween component on the target that removes itself when done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
        easeInCubic,
        easeOutCubic,
        easeInOutCubic,
        easeInQuart,
        easeOutQuart,
        easeInOutQuart,
        easeInQuint,
        easeOutQuint,
        easeInOutQuint,
        easeInSine,
        easeOutSine,
        easeInOutSine,
        easeInExpo,
        easeOutExpo,
        easeInOutExpo,
        easeInCirc,
        easeOutCirc,
        easeInOutCirc,
        linear,
        spring,
        easeInBounce,
        easeOutBounce,
        easeInOutBounce,
        easeInBack,
        easeOutBack,
        easeInOutBack,
        easeInElastic,
        easeOutElastic,
        easeInOutElastic,
        punch
    }

    public enum LoopType
    {
        none,
        loop,
        pingPong
    }

    enum Kind
    {
        Move,
        Rotate,
        Scale
    }

    Kind kind;
    /// <summary>
    /// The arguments with lower-case keys.
    /// </summary>
    Hashtable args;
    float delayLeft;
    bool started;
    bool stopped;
    float time = 1f;
    float elapsed;
    bool forward = true;
    bool isLocal;
    EaseType easeType = EaseType.easeOutExpo;
    LoopType loopType = LoopType.none;
    Vector3 from;
    Vector3 to;
    /// <summary>
    /// Catmull-Rom control points (the path with a mirrored point at each end) when moving along a path.
    /// </summary>
    Vector3[] path;

    /// <summary>
    /// Pairs of name and value into a Hashtable.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        // An odd number of arguments leaves the last one unpaired and silently dropped here,
        // unlike iTween, which logs an error and returns null.
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Move);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Rotate);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Scale);
    }

    /// <summary>
    /// Removes every tween on the target where it stands, without completing it.
    /// </summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.transform.GetComponents<iTween>())
            tween.Dispose();
    }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        Hashtable clean = new Hashtable();
        foreach (DictionaryEntry entry in args)
            clean[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
        // A new tween of a kind replaces the one already running.
        foreach (iTween other in target.transform.GetComponents<iTween>())
        {
            if (other.kind == kind)
                other.Dispose();
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = clean;
        if (clean.Contains("delay"))
            tween.delayLeft = Convert.ToSingle(clean["delay"]);
    }

    void Update()
    {
        if (stopped || args == null)
            return;
        if (delayLeft > 0f)
        {
            delayLeft -= Time.deltaTime;
            return;
        }
        if (!started)
        {
            started = true;
            Begin();
            Callback("onstart");
        }
        // Time always runs on Time.deltaTime here; an "ignoretimescale" argument is never read,
        // unlike iTween, which can run the tween on real time.
        elapsed += Time.deltaTime;
        float t = time > 0f ? Mathf.Clamp(elapsed / time, 0f, 1f) : 1f;
        // Only "onstart" and "oncomplete" are ever sent; "onupdate" is never read, unlike iTween,
        // which sends it every frame while the tween runs.
        Apply(Ease(easeType, forward ? t : 1f - t));
        if (t < 1f)
            return;
        switch (loopType)
        {
            case LoopType.loop:
                elapsed = time > 0f ? elapsed - time : 0f;
                break;
            case LoopType.pingPong:
                elapsed = time > 0f ? elapsed - time : 0f;
                forward = !forward;
                break;
            default:
                Dispose();
                Callback("oncomplete");
                break;
        }
    }

    void Dispose()
    {
        if (stopped)
            return;
        stopped = true;
        enabled = false;
        Destroy(this);
    }

    /// <summary>
    /// Reads the start and end values when the tween starts, after its delay.
    /// </summary>
    void Begin()
    {
        isLocal = args["islocal"] is bool local && local;
        if (args.Contains("easetype"))
            easeType = args["easetype"] is EaseType e ? e : (EaseType)Enum.Parse(typeof(EaseType), args["easetype"].ToString(), true);
        if (args.Contains("looptype"))
            loopType = args["looptype"] is LoopType l ? l : (LoopType)Enum.Parse(typeof(LoopType), args["looptype"].ToString(), true);

        float distance;
        switch (kind)
        {
            case Kind.Move:
                from = isLocal ? transform.localPosition : transform.position;
                // "orienttopath", "looktarget" and "lookahead" are not read, so the object never
                // turns to face along the path as iTween can make it.
                if (args.Contains("path"))
                    distance = BeginPath();
                else
                {
                    to = EndValue("position");
                    distance = Vector3.Distance(from, to);
                }
                break;
            case Kind.Rotate:
                from = isLocal ? transform.localEulerAngles : transform.eulerAngles;
                to = EndValue("rotation");
                // Each axis turns the short way round.
                to = new Vector3(Shortest(from.x, to.x), Shortest(from.y, to.y), Shortest(from.z, to.z));
                distance = Vector3.Distance(from, to);
                break;
            default:
                from = transform.localScale;
                to = EndValue("scale");
                distance = Vector3.Distance(from, to);
                break;
        }

        if (args.Contains("time"))
            time = Convert.ToSingle(args["time"]);
        else if (args.Contains("speed"))
            time = distance / Convert.ToSingle(args["speed"]);
    }

    Vector3 EndValue(string key)
    {
        Vector3 v = from;
        object value = args[key];
        if (value is Transform t)
        {
            if (kind == Kind.Move)
                v = isLocal ? t.localPosition : t.position;
            else if (kind == Kind.Rotate)
                v = isLocal ? t.localEulerAngles : t.eulerAngles;
            else
                v = t.localScale;
        }
        else if (value is Vector3 vector)
            v = vector;
        if (args.Contains("x"))
            v.x = Convert.ToSingle(args["x"]);
        if (args.Contains("y"))
            v.y = Convert.ToSingle(args["y"]);
        if (args.Contains("z"))
            v.z = Convert.ToSingle(args["z"]);
        return v;
    }

    /// <summary>
    /// The path's points ("path", Vector3[] or Transform[]), from the current position first unless
    /// "movetopath" is false; returns the path's length.
    /// </summary>
    float BeginPath()
    {
        object value = args["path"];
        Vector3[] points;
        if (value is Transform[] transforms)
        {
            points = new Vector3[transforms.Length];
            for (int i = 0; i < transforms.Length; i++)
                points[i] = isLocal ? transforms[i].localPosition : transforms[i].position;
        }
        else
            points = (Vector3[])value;
        if (!(args["movetopath"] is bool moveToPath) || moveToPath)
        {
            Vector3[] withStart = new Vector3[points.Length + 1];
            withStart[0] = from;
            points.CopyTo(withStart, 1);
            points = withStart;
        }
        to = points[points.Length - 1];
        float length = 0f;
        for (int i = 1; i < points.Length; i++)
            length += Vector3.Distance(points[i - 1], points[i]);
        if (points.Length < 2)
            return length;

        int n = points.Length;
        path = new Vector3[n + 2];
        points.CopyTo(path, 1);
        path[0] = points[0] + (points[0] - points[1]);
        path[n + 1] = points[n - 1] + (points[n - 1] - points[n - 2]);
        return length;
    }

    void Apply(float p)
    {
        switch (kind)
        {
            case Kind.Move:
                Vector3 position = path != null ? PathPoint(p) : from + (to - from) * p;
                if (isLocal)
                    transform.localPosition = position;
                else
                    transform.position = position;
                break;
            case Kind.Rotate:
                Vector3 euler = from + (to - from) * p;
                if (isLocal)
                    transform.localEulerAngles = euler;
                else
                    transform.eulerAngles = euler;
                break;
            default:
                transform.localScale = from + (to - from) * p;
                break;
        }
    }

    /// <summary>
    /// The point at p along the Catmull-Rom curve through the path, each section taking an equal share.
    /// </summary>
    Vector3 PathPoint(float p)
    {
        int sections = path.Length - 3;
        int i = Mathf.Clamp((int)Math.Floor(p * sections), 0, sections - 1);
        float u = p * sections - i;
        Vector3 a = path[i], b = path[i + 1], c = path[i + 2], d = path[i + 3];
        return ((b * 3f - a - c * 3f + d) * (u * u * u)
            + (a * 2f - b * 5f + c * 4f - d) * (u * u)
            + (c - a) * u
            + b * 2f) * 0.5f;
    }

    void Callback(string key)
    {
        if (!(args[key] is string method))
            return;
        object target = args[key + "target"];
        GameObject receiver = target == null ? gameObject : target as GameObject;
        if (receiver == null)
            return;
        receiver.SendMessage(method, args[key + "params"], SendMessageOptions.DontRequireReceiver);
    }

    static float Shortest(float from, float to)
    {
        float d = (to - from) % 360f;
        if (d > 180f)
            d -= 360f;
        else if (d < -180f)
            d += 360f;
        return from + d;
    }

    /// <summary>
    /// Progress (0 at the start, 1 at the end) at time fraction t, by the usual easing curves.
    /// </summary>
    static float Ease(EaseType type, float t)
    {
        const float back = 1.70158f;
        switch (type)
        {
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return t * (2f - t);
            case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - Pow(2f - 2f * t, 2) / 2f;
            case EaseType.easeInCubic: return t * t * t;
            case EaseType.easeOutCubic: return 1f - Pow(1f - t, 3);
            case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Pow(2f - 2f * t, 3) / 2f;
            case EaseType.easeInQuart: return Pow(t, 4);
            case EaseType.easeOutQuart: return 1f - Pow(1f - t, 4);
            case EaseType.easeInOutQuart: return t < 0.5f ? 8f * Pow(t, 4) : 1f - Pow(2f - 2f * t, 4) / 2f;
            case EaseType.easeInQuint: return Pow(t, 5);
            case EaseType.easeOutQuint: return 1f - Pow(1f - t, 5);
            case EaseType.easeInOutQuint: return t < 0.5f ? 16f * Pow(t, 5) : 1f - Pow(2f - 2f * t, 5) / 2f;
            case EaseType.easeInSine: return 1f - MathF.Cos(t * MathF.PI / 2f);
            case EaseType.easeOutSine: return MathF.Sin(t * MathF.PI / 2f);
            case EaseType.easeInOutSine: return (1f - MathF.Cos(t * MathF.PI)) / 2f;
            case EaseType.easeInExpo: return t <= 0f ? 0f : MathF.Pow(2f, 10f * t - 10f);
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
            case EaseType.easeInOutExpo:
                if (t <= 0f || t >= 1f)
                    return t <= 0f ? 0f : 1f;
                return t < 0.5f ? MathF.Pow(2f, 20f * t - 10f) / 2f : (2f - MathF.Pow(2f, 10f - 20f * t)) / 2f;
            case EaseType.easeInCirc: return 1f - MathF.Sqrt(1f - t * t);
            case EaseType.easeOutCirc: return MathF.Sqrt(1f - (t - 1f) * (t - 1f));
            case EaseType.easeInOutCirc:
                return t < 0.5f ? (1f - MathF.Sqrt(1f - 4f * t * t)) / 2f : (MathF.Sqrt(1f - Pow(2f - 2f * t, 2)) + 1f) / 2f;
            case EaseType.spring:
                return (MathF.Sin(t * MathF.PI * (0.2f + 2.5f * t * t * t)) * MathF.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
            case EaseType.easeInBounce: return 1f - Bounce(1f - t);
            case EaseType.easeOutBounce: return Bounce(t);
            case EaseType.easeInOutBounce: return t < 0.5f ? (1f - Bounce(1f - 2f * t)) / 2f : (1f + Bounce(2f * t - 1f)) / 2f;
            case EaseType.easeInBack: return t * t * ((back + 1f) * t - back);
            case EaseType.easeOutBack: return 1f + (back + 1f) * Pow(t - 1f, 3) + back * Pow(t - 1f, 2);
            case EaseType.easeInOutBack:
                const float back2 = back * 1.525f;
                return t < 0.5f
                    ? Pow(2f * t, 2) * ((back2 + 1f) * 2f * t - back2) / 2f
                    : (Pow(2f * t - 2f, 2) * ((back2 + 1f) * (2f * t - 2f) + back2) + 2f) / 2f;
            case EaseType.easeInElastic:
                if (t <= 0f || t >= 1f)
                    return t <= 0f ? 0f : 1f;
                return -MathF.Pow(2f, 10f * t - 10f) * MathF.Sin((10f * t - 10.75f) * 2f * MathF.PI / 3f);
            case EaseType.easeOutElastic:
                if (t <= 0f || t >= 1f)
                    return t <= 0f ? 0f : 1f;
                return MathF.Pow(2f, -10f * t) * MathF.Sin((10f * t - 0.75f) * 2f * MathF.PI / 3f) + 1f;
            case EaseType.easeInOutElastic:
                if (t <= 0f || t >= 1f)
                    return t <= 0f ? 0f : 1f;
                float s = MathF.Sin((20f * t - 11.125f) * 2f * MathF.PI / 4.5f);
                return t < 0.5f ? -MathF.Pow(2f, 20f * t - 10f) * s / 2f : MathF.Pow(2f, 10f - 20f * t) * s / 2f + 1f;
            case EaseType.punch:
                // A knock toward the end value that wobbles back to rest at the start.
                return t >= 1f ? 0f : MathF.Sin(t * MathF.PI * 4f) * (1f - t);
            default:
                return t;
        }
    }

    static float Bounce(float t)
    {
        const float n = 7.5625f, d = 2.75f;
        if (t < 1f / d)
            return n * t * t;
        if (t < 2f / d)
            return n * (t -= 1.5f / d) * t + 0.75f;
        if (t < 2.5f / d)
            return n * (t -= 2.25f / d) * t + 0.9375f;
        return n * (t -= 2.625f / d) * t + 0.984375f;
    }

    static float Pow(float x, int n)
    {
        return MathF.Pow(x, n);
    }
}
