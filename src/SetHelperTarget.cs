using UnityEngine;

/// <summary>
/// 新手提示点
/// Keeps the Touch helpers over a 3-D target: every frame, after the camera has moved, they are
/// placed at the target's screen position. Only the latest one works; a new one removes the one
/// before.
/// </summary>
public class SetHelperTarget : MonoBehaviour
{
    private static SetHelperTarget Current;

    private Transform Target;

    public void HelperTarget(Transform target)
    {
        if (Current != null && Current != this)
        {
            Destroy(Current.gameObject);
        }
        Current = this;
        Target = target;
    }

    private void LateUpdate()
    {
        if (Target == null || GameManager.Instance == null || GameManager.Instance.showHelps == null)
            return;
        Camera camera = GameManager.Instance.d3Camera;
        if (camera == null)
        {
            camera = Camera.main;
            if (camera == null)
                return;
        }
        // On a screen-space canvas a world position is a screen position.
        Vector3 screenPos = camera.WorldToScreenPoint(Target.position);
        foreach (ShowHelp helper in GameManager.Instance.showHelps)
        {
            if (helper != null && helper.HelperType == HelperType.Touch)
            {
                helper.transform.position = new Vector3(screenPos.x, screenPos.y, helper.transform.position.z);
            }
        }
    }
}
