using System.Collections;
using UnityEngine;

/// <summary>
/// Full-screen effect panel. Each EffectType has its effect object under "root", named after the
/// type (root/Strong, root/Soft, root/Loop, ...). Showing a type shows only that object, plays its
/// sound when asked, and hides the panel after the effect.
/// </summary>
public class EffectPlane : UIBase
{
    /// <summary>
    /// How long a Loop effect stays. Read while the effect runs, so a value set right after
    /// ShowEffectPlane applies to that effect.
    /// </summary>
    public float LoopEffectTime = 1;
    /// <summary>
    /// How long every other effect stays.
    /// </summary>
    public float EffectTime = 1;

    private Coroutine HideCoroutine;

    public override void ShowEffectPlane(Transform parent, EffectType type, bool sound = true)
    {
        base.ShowEffectPlane(parent, type, sound);
        // Every effect object is switched off first, so showing the same type again restarts it.
        Transform root = transform.Find("root");
        foreach (Transform effect in root)
        {
            effect.gameObject.SetActive(false);
        }
        Transform current = root.Find(type.ToString());
        if (current != null)
        {
            current.gameObject.SetActive(true);
        }

        if (sound && type != EffectType.None)
        {
            GameManager.Instance.PlaySound(GetSound(type), AudioType.UI, false, 1f);
        }

        // A new effect replaces the running one and its timer.
        if (HideCoroutine != null)
        {
            StopCoroutine(HideCoroutine);
        }
        HideCoroutine = StartCoroutine(HideAfterEffect(type));
    }

    /// <summary>
    /// The strong sound goes with Strong and SoftSoundStrong, the soft sound with the others.
    /// </summary>
    private SoundTypeEnum GetSound(EffectType type)
    {
        if (type == EffectType.Strong || type == EffectType.SoftSoundStrong)
        {
            return SoundTypeEnum.Effect_Strong;
        }
        return SoundTypeEnum.Effect_Soft;
    }

    private IEnumerator HideAfterEffect(EffectType type)
    {
        float time = 0;
        while (time < (type == EffectType.Loop ? LoopEffectTime : EffectTime))
        {
            yield return null;
            time += Time.deltaTime;
        }
        HideCoroutine = null;
        Eixt();
    }
}
