/*
 * Walks a character toward a target on the ground plane every frame. Update moves it at MoveSpeed
 * until it is within 0.1 units, sets the Animator's Run flag while it is farther than that, and
 * turns it toward the target once a target has been given. Initpos sets targets, and PlayAnimation
 * cancels walking by pulling the target to the current position.
 */
using UnityEngine;

public class MangRenMoXiang_Move : MonoBehaviour
{
    private Animator Animator;
    private Vector3 MovePos;

    [Tooltip("移动速度")]
    public float MoveSpeed;

    [Tooltip("转向速度")]
    public float RotateSpeed;
    /// <summary>
    /// Stays false until the first accepted Initpos, so the character does not turn before any
    /// target is set.
    /// </summary>
    private bool click;
    private void Awake()
    {
        Animator = GetComponentInChildren<Animator>();
        MovePos = transform.position;
    }

    private void Update()
    {
        Move();
    }

    private void Move()
    {
        if (Vector3.Distance(transform.position, MovePos) > 0.1f)
        {
            // With MoveSpeed 2 and a 0.02 s frame, the step is 0.04 units; MoveTowards never
            // overshoots the target.
            transform.position = Vector3.MoveTowards(transform.position, MovePos, MoveSpeed * Time.deltaTime);

        }

        if (Animator)
        {
            bool run = Vector3.Distance(transform.position, MovePos) > 0.1f;
            Animator.SetBool("Run", run);
        }


        Rotate();
    }

    private void Rotate()
    {
        if (!click)
        {
            return;
        }

        Vector3 direction = MovePos - transform.position;
        if (direction != Vector3.zero)
        {
            Quaternion targetRotation = Quaternion.LookRotation(direction);

            // Each frame Slerp covers RotateSpeed × deltaTime of the remaining angle. For example,
            // 5 × 0.02 gives 10%, so the turn eases out.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, RotateSpeed * Time.deltaTime);

        }
    }

    public void Initpos(Vector3 movePos)
    {
        AnimatorStateInfo Info = Animator.GetCurrentAnimatorStateInfo(0);
        // Targets are ignored during the Eat or Water states, so walking cannot interrupt them.
        if (Info.IsName("Eat") || Info.IsName("Water"))
        {
            return;
        }
        click = true;
        MovePos.x = movePos.x;
        // Keeping the current height makes the movement purely horizontal, whatever the hit
        // point's y.
        MovePos.y = transform.position.y;
        MovePos.z = movePos.z; 
    }

    public void PlayAnimation(string _name)
    {
        MovePos = transform.position;

        Animator.SetTrigger(_name);
    }

}
