/*
 * Starts its animator after a delay of time seconds. When asked, it turns part of the way toward a
 * target and reports whether it now faces within MinAngle degrees of it.
 */
using UnityEngine;

public class JiangNan_Fish : MonoBehaviour
{
    private Animator Animator;
    public float time;

    public float MinAngle = 60;
    public float RotateSpeed = 0.1f;

    private void Awake()
    {
        Animator = GetComponentInChildren<Animator>();
        Animator.enabled = false;
    }

    private void Start()
    {
        Invoke("OpenAnimator", time);
    }

    private void OpenAnimator()
    {
        Animator.enabled = true;
    }

    public bool RotateTarget(Vector3 targetPos)
    {
        Vector3 direction = targetPos - transform.position;
        // Lerp by RotateSpeed per call, so with 0.1 each call covers about a tenth of the
        // remaining turn.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(direction), RotateSpeed);
        return Vector3.Angle(transform.forward, direction) < MinAngle;
    }
}
