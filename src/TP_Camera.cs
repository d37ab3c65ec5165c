using UnityEngine;

/// <summary>
/// Third-person orbit camera of a lesson scene. It looks at target from the angles mouseX (a turn
/// around the world Y axis) and mouseY (pitch) at the distance curDis, each clamped to its limits
/// and reached smoothly, and is placed in LateUpdate. CameraController drives it from drags, the
/// mouse wheel, the zoom buttons and the panels' presets.
/// </summary>
public class TP_Camera : MonoBehaviour
{
    [Header("环绕的目标(开始时取GameManager的lookTarget)")]
    public Transform target;

    [Header("水平角与俯仰角")]
    public float mouseX = 0;
    public float mouseY = 30;

    [Header("开始距离、当前距离及其范围")]
    public float startDis = 10;
    public float curDis = 10;
    public float minDis = 2;
    public float maxDis = 20;

    [Header("水平角与俯仰角的范围")]
    public float minXLimit = -360;
    public float maxXLimit = 360;
    public float minYLimit = -5;
    public float maxYLimit = 80;

    [Header("平滑时间(秒)")]
    public float xSmooth = 0.01f;
    public float ySmooth = 0.02f;
    public float distanceSmooth = 0.4f;

    [Header("iTween移动的时间")]
    public float moveTime = 1f;

    // Where the camera is now; LateUpdate eases these toward mouseX, mouseY and curDis.
    float x;
    float y;
    float distance;
    float xVelocity;
    float yVelocity;
    float distanceVelocity;

    /// <summary>
    /// False while the camera is sent to a target's place or parented under it.
    /// </summary>
    bool orbit = true;
    /// <summary>
    /// True while iTween carries the camera to its new orbit place; it keeps looking at the target.
    /// </summary>
    bool moving;
    Transform startParent;

    void Awake()
    {
        startParent = transform.parent;
        Clamp();
        x = mouseX;
        y = mouseY;
        distance = startDis;
    }

    void Start()
    {
        if (target == null && GameManager.Instance)
        {
            target = GameManager.Instance.lookTarget;
        }
    }

    void LateUpdate()
    {
        if (target == null)
            return;
        if (moving)
        {
            transform.LookAt(target);
            return;
        }
        if (!orbit)
            return;
        x = Mathf.SmoothDamp(x, mouseX, ref xVelocity, xSmooth);
        y = Mathf.SmoothDamp(y, mouseY, ref yVelocity, ySmooth);
        distance = Mathf.SmoothDamp(distance, curDis, ref distanceVelocity, distanceSmooth);
        Place();
    }

    void Place()
    {
        transform.position = OrbitPosition(x, y, distance);
        transform.rotation = Quaternion.Euler(y, x, 0);
    }

    Vector3 OrbitPosition(float angleX, float angleY, float dis)
    {
        return target.position + Quaternion.Euler(angleY, angleX, 0) * new Vector3(0, 0, -dis);
    }

    /// <summary>
    /// Keeps the angles and the distance inside their limits. The turn is first brought back by a
    /// whole circle past ±360, together with the current turn, so the smoothing does not spin back.
    /// </summary>
    void Clamp()
    {
        if (mouseX > 360)
        {
            mouseX -= 360;
            x -= 360;
        }
        else if (mouseX < -360)
        {
            mouseX += 360;
            x += 360;
        }
        mouseX = Mathf.Clamp(mouseX, minXLimit, maxXLimit);
        mouseY = Mathf.Clamp(mouseY, minYLimit, maxYLimit);
        curDis = Mathf.Clamp(curDis, minDis, maxDis);
    }

    /// <summary>
    /// Turns the orbit by the given degrees (around Y, and in pitch).
    /// </summary>
    public void Rotate(float deltaX, float deltaY)
    {
        if (!orbit)
            return;
        mouseX += deltaX;
        mouseY += deltaY;
        Clamp();
    }

    /// <summary>
    /// A positive step moves closer, a negative one farther, within minDis and maxDis.
    /// </summary>
    public void Zoom(float step)
    {
        if (!orbit)
            return;
        curDis -= step;
        Clamp();
    }

    /// <summary>
    /// Takes every value of the preset; the camera starts at startDis and eases to curDis.
    /// </summary>
    public void SetParam(CameraParamStruct param)
    {
        mouseX = param.mouseX;
        mouseY = param.mouseY;
        startDis = param.startDis;
        curDis = param.curDis;
        minDis = param.minDis;
        maxDis = param.maxDis;
        minXLimit = param.minXLimit;
        maxXLimit = param.maxXLimit;
        minYLimit = param.minYLimit;
        maxYLimit = param.maxYLimit;
        xSmooth = param.xSmooth;
        ySmooth = param.ySmooth;
        distanceSmooth = param.distanceSmooth;
        Clamp();
        distance = startDis;
        xVelocity = 0;
        yVelocity = 0;
        distanceVelocity = 0;
    }

    /// <summary>
    /// Orbits newTarget from now on. A camera sent to a target's place or parented under it comes
    /// back to its orbit, and a running iTween move stops.
    /// </summary>
    public void SetTarget(Transform newTarget)
    {
        Release();
        orbit = true;
        target = newTarget;
    }

    /// <summary>
    /// Goes to the wanted angles and distance at once, without smoothing.
    /// </summary>
    public void Snap()
    {
        x = mouseX;
        y = mouseY;
        distance = curDis;
        xVelocity = 0;
        yVelocity = 0;
        distanceVelocity = 0;
        if (target)
        {
            Place();
        }
    }

    /// <summary>
    /// iTween carries the camera to its orbit place around the target, looking at it on the way;
    /// then the orbit goes on from there.
    /// </summary>
    public void MoveToOrbit()
    {
        if (target == null)
            return;
        moving = true;
        iTween.MoveTo(gameObject, iTween.Hash("position", OrbitPosition(mouseX, mouseY, curDis), "time", moveTime,
            "easeType", iTween.EaseType.linear, "oncomplete", "OnMoveComplete", "oncompletetarget", gameObject));
    }

    void OnMoveComplete()
    {
        moving = false;
        Snap();
    }

    /// <summary>
    /// Stops orbiting; iTween moves and turns the camera to the target's position and rotation, and
    /// it stays there.
    /// </summary>
    public void GotoTargetPosition(Transform newTarget)
    {
        Release();
        orbit = false;
        target = newTarget;
        iTween.MoveTo(gameObject, iTween.Hash("position", newTarget.position, "time", moveTime,
            "easeType", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("rotation", newTarget.eulerAngles, "time", moveTime,
            "easeType", iTween.EaseType.linear));
    }

    /// <summary>
    /// Stops orbiting and puts the camera under newTarget, at its origin and facing its forward, so
    /// it moves and turns with it.
    /// </summary>
    public void BeChildOfTarget(Transform newTarget)
    {
        Release();
        orbit = false;
        target = newTarget;
        transform.SetParent(newTarget, false);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
    }

    void Release()
    {
        iTween.Stop(gameObject);
        moving = false;
        if (transform.parent != startParent)
        {
            transform.SetParent(startParent, true);
        }
    }
}
