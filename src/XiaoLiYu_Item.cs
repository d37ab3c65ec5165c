/*
 * A fish that wanders toward random targets within 30 units of Centre until clicked. Once clicked
 * it heads to Centre, then after a random pause jumps to a random point near Centre and goes back
 * to wandering. Update drives both through PlanJump; OnReset returns it to where it started.
 */
using System.Collections;
using UnityEngine;

public class XiaoLiYu_Item : Item
{
    public Transform Centre;
    public float Speed;
    public bool IsClick;
    /// <summary>
    /// Set for the whole of JumpMove, including its opening pause, so PlanJump starts the coroutine
    /// only once.
    /// </summary>
    bool Jump;
    public Vector3 StartPos;
    public Vector3 MovePos;
    public bool CanMove;
    public float X;
    public float Y;
    void Start()
    {
        StartPos = transform.position;

        MovePos.x = Random.Range(-30f, 30f);
        MovePos.z = Random.Range(-30f, 30f);
        MovePos.y = 0;
        MovePos += transform.position;
    }

    void Update()
    {
        PlanJump();
    }

    /// <summary>
    /// 水平跳躍
    /// </summary>
    public void PlanJump()
    {
        if (IsClick)
        {
            if (Vector3.Distance(transform.position, Centre.position) > 30f)
            {
                transform.LookAt(Centre);
                // Steps are fixed per frame (0.2 here, 0.1 when wandering), not scaled by frame
                // time.
                transform.position = Vector3.MoveTowards(transform.position, Centre.position, 0.2f);
            }
            else
            {
                if (Jump == false)
                {
                    StartCoroutine(JumpMove());
                }
            }
        }
        else
        {
            Move();
        }
    }


    void SetPos()
    {
        MovePos.x = Random.Range(-30f, 30f);
        MovePos.z = Random.Range(-30f, 30f);
        MovePos.y = 0;
        MovePos += transform.position;
        // Example with the fish level with Centre and 25 units along x: an offset of (10, 0, -5)
        // gives a target about 35.4 away, so CanMove stays false and Move draws again next frame.
        if (Vector3.Distance(Centre.position, MovePos) < 30f)
        {
            CanMove = true;
        }
    }
    void Move()
    {
        if (CanMove == true)
        {
            transform.LookAt(MovePos);
            transform.position = Vector3.MoveTowards(transform.position, MovePos, 0.1f);
        }
        else
        {
            SetPos();
        }

        // Ends the current leg once the fish reaches 30 from Centre or comes within 1 of the
        // target; the next frame then calls SetPos.
        if (Vector3.Distance(transform.position, Centre.position) >= 30f || Vector3.Distance(transform.position, MovePos) < 1)
        {
            CanMove = false;
        }

        X = Vector3.Distance(transform.position, Centre.position);
        Y = Vector3.Distance(transform.position, MovePos);
    }

    IEnumerator JumpMove()
    {
        float delay = Random.Range(0f, 0.8f);
        Jump = true;
        // Each fish waits its own random 0 to 0.8 s, so fish clicked together jump at staggered
        // times.
        yield return new WaitForSeconds(delay);
        Animator.SetTrigger("Jump");
        foward.x = Random.Range(-20f, 20f);
        foward.y = 0;
        foward.z = Random.Range(-20f, 20f);
        // Target lies within ±20 of Centre on x and z, at most about 28.3 away when level, inside
        // the 30-unit wander radius.
        Vector3 endPos = Centre.position + foward;
        transform.LookAt(endPos);
        while (true)
        {
            if (Vector3.Distance(transform.position, endPos) > 1)
            {
                transform.position = Vector3.MoveTowards(transform.position, endPos, 0.2f);
            }
            else
            {
                break;
            }
            yield return null;
        }
        IsClick = false;
        Jump = false;
    }

    Vector3 foward = Vector3.zero;
    public override void OnReset()
    {
        // Stops a running JumpMove so it cannot clear flags or move the fish after the reset.
        StopAllCoroutines();
        Animator.SetTrigger("Idle");
        transform.position = StartPos;
        IsClick = false;
        CanMove = false;
        Jump = false;
        // Draws the next target around StartPos, since position was just restored.
        SetPos();
    }

    public void Click()
    {
        IsClick = true;
    }

    bool ratate(Vector3 endpos)
    {
        Vector3 newNormalize = endpos - transform.forward;

        if (Vector3.Angle(transform.forward, endpos) > 1)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(newNormalize), 0.05f);
            return false;
        }
        else
        {
            return true;
        }
    }
}
