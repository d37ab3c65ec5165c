/*
 * Moves a school of child fish toward the last tapped point. Every frame, each fish turns toward
 * the target, and the group moves only once at least four fish face it. Speed rises by SpeedAdd
 * per second beyond 1.5 units, falls between 1.5 and 0.7, and drops to zero within 0.7. The speed
 * is clamped to 0 to 2.
 */
using UnityEngine;

public class JiangNan_Item : MonoBehaviour
{
    private JiangNan_Fish[] items;

    public float SpeedAdd;
    public float MoveSpeed;

    private Vector3 WorldPos;

    private void Start()
    {
        items = GetComponentsInChildren<JiangNan_Fish>();
        // The first target is one unit ahead, so the school has a direction before any tap.
        WorldPos = transform.position + transform.forward;
    }

    private void Update()
    {
        // CanMove runs every frame for its side effect of turning each fish, even when the group
        // then stays still.
        if (CanMove())
        {
            MoveTarget();
        }
    }

    public void OnClick(Vector3 worldPos)
    {
        WorldPos = worldPos;
    }

    private void MoveTarget()
    {
        if (Vector3.Distance(transform.position, WorldPos) > 1.5f)
        {
            // For example, with SpeedAdd 1 at 60 frames per second, about 0.0167 is added each
            // frame, reaching the cap of 2 after about two seconds.
            MoveSpeed += Time.deltaTime * SpeedAdd;
            MoveSpeed = Mathf.Clamp(MoveSpeed, 0, 2);
        }
        else if (Vector3.Distance(transform.position, WorldPos) <= 1.5f && Vector3.Distance(transform.position, WorldPos) > 0.7f)
        {
            MoveSpeed -= Time.deltaTime * SpeedAdd;
            MoveSpeed = Mathf.Clamp(MoveSpeed, 0, 2);
        }
        else
        {
            MoveSpeed = 0;
        }
        transform.position = Vector3.MoveTowards(transform.position, WorldPos, MoveSpeed * Time.deltaTime);
    }

    private bool CanMove()
    {
        int facingCount = 0;
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].RotateTarget(WorldPos))
            {
                facingCount++;
            }
        }
        // With fewer than four fish, the group can never move.
        return facingCount >= 4;
    }
}
