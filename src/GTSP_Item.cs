/*
 * Base class for the race runners. Update calls the subclass's Move every frame, and Move walks
 * the object through MovePos using Index. Start records the starting pose so that OnReset can
 * restore it. GameStart sets IsStart and fires the Run animation.
 */
using UnityEngine;

public abstract class GTSP_Item : Item
{
    public Transform[] MovePos;
    public float Speed;
    protected int Index;
    public bool IsStart;
    public bool End;

    Vector3 StartPos;
    Quaternion StartRotate;

    protected virtual void Start()
    {
        StartPos = transform.position;
        StartRotate = transform.rotation;
    }

    void Update()
    {
        Move();
    }
    protected abstract void Move();

    public override void OnReset()
    {
        Index = 0;
        transform.position = StartPos;
        transform.rotation = StartRotate;
        IsStart = false;
        End = false;
        Animator.Play("Idle");
    }

    public virtual void GameStart()
    {
        IsStart = true;
        Animator.SetTrigger("Run");
    }
}
