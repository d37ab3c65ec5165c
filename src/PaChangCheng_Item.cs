/*
 * Walks the player object along a fixed list of waypoints, one step for each MoveNextPos call.
 * MoveNextPos advances Idnex, capped at 5, and starts a looping move sound. Update then slides the
 * object toward MovePos[Idnex] at MoveSpeed per frame while turning it toward the direction of
 * travel. Arriving within 0.1 units clears IsMove and stops the loop; at the last waypoint the
 * LookPos child is also eased toward Lookpos. OnReset restores the start pose, the first waypoint
 * and the child's default offset.
 */
using UnityEngine;

/// <summary>
/// 踏上长征路，潜心飞跨越
/// </summary>
public class PaChangCheng_Item : MonoBehaviour
{
    public Transform[] MovePos;

    public float MoveSpeed;

    private Transform PosTrans;

    private Vector3 startPos;

    private Quaternion startRotation;

    public Vector3 Lookpos;

    public Transform LookPosTrans;
    public Transform PhotoLook;
    public Transform PhotoCameraPos;

    /// <summary>
    /// Index of the current waypoint in MovePos; Start targets MovePos[0] whatever the Inspector
    /// value is.
    /// </summary>
    public int Idnex;

    private void Start()
    {
        startPos = this.transform.position;
        startRotation = transform.rotation;

        LookPosTrans = transform.Find("LookPos");
        PosTrans = MovePos[0];
    }

    private void Update()
    {
        Move();
    }


    /// <summary>
    /// Blocks MoveNextPos while a leg is under way, so repeated clicks cannot skip waypoints.
    /// </summary>
    private bool IsMove;
    public void MoveNextPos()
    {
        if (IsMove)
            return;

        if (GameManager.Instance)
            GameManager.Instance.PlaySound(SoundTypeEnum.PaChangCheng_Move,AudioType.Loop);

        IsMove = true;
        Idnex++;
        // Capped at 5, so MovePos needs at least six entries; calls after the last waypoint just
        // target it again.
        if (Idnex >= 5)
        {
            Idnex = 5;
        }
        PosTrans = MovePos[Idnex];
    }

    private void Move()
    {
        if (PosTrans != null)
        {
            SetRotate();

            if (Vector3.Distance(transform.position, PosTrans.position) > 0.1f)
            {
                // MoveSpeed is a distance per frame, not per second, because it is not scaled by
                // Time.deltaTime.
                transform.position = Vector3.MoveTowards(transform.position, PosTrans.position, MoveSpeed);
            }
            else
            {
                if (Idnex == 5)
                {
                    if (Vector3.Distance(LookPosTrans.localPosition, Lookpos) > 0.1f)
                    {
                        // At 0.05 local units per frame, a 1.5-unit gap to Lookpos closes in about
                        // 30 frames.
                        LookPosTrans.localPosition = Vector3.MoveTowards(LookPosTrans.localPosition, Lookpos, 0.05f);
                        IsMove = false;

                        if (GameManager.Instance)
                            GameManager.Instance.StopAudio(AudioType.Loop);
                    }
                    else if (Vector3.Distance(transform.position, PosTrans.position) < 0.1f)
                    {
                        IsMove = false;

                        if (GameManager.Instance)
                            GameManager.Instance.StopAudio(AudioType.Loop);
                    }
                }
                else if (Vector3.Distance(transform.position, PosTrans.position) < 0.1f)
                {
                    IsMove = false;

                    if (GameManager.Instance)
                        GameManager.Instance.StopAudio(AudioType.Loop);
                }
            }
        }
    }

    private void SetRotate()
    {
        var direction = PosTrans.position - transform.position;
        if (direction != Vector3.zero)
        {
            Quaternion q = Quaternion.LookRotation(direction);  //从当前位置指向目标位置
            // Slerping by a fixed 0.1 each frame turns a tenth of the remaining angle, so the turn
            // slows as it lines up.
            transform.rotation = Quaternion.Slerp(transform.rotation, q, 0.1f);
        }
    }

    public void OnReset()
    {
        LookPosTrans.localPosition = new Vector3(0, 0.5f, 0);
        Idnex = 0;
        PosTrans = MovePos[0];
        transform.position = startPos;
        transform.rotation = startRotation;
    }
}
