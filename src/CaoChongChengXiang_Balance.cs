/*
 * Turns this object each frame to face LookTrans, whose local height AddStone sets, so the beam
 * follows the target up and down. RatateSpeed is a per-frame Lerp fraction: 1 snaps at once, and
 * 0.1 closes a tenth of the remaining angle each frame.
 */
using UnityEngine;


public class CaoChongChengXiang_Balance : MonoBehaviour {

    public Transform LookTrans;
    public bool HasElephant;

    private int stoneCount;
    private Quaternion StartRotate;
    private Vector3 startPos;
    public float RatateSpeed;
    private Vector3 pos;

    void Awake()
    {
        // pos keeps the target's starting x and z, and AddStone replaces only y. InIt swaps the
        // target, but these cached values still come from the first target.
        startPos = pos = LookTrans.localPosition;
        StartRotate = transform.rotation;
    }

    public void InIt(Transform lookTarget)
    {
        LookTrans = lookTarget;
    }

    private void LookAtTarget()
    {
        if (LookTrans == null)
            return;
        //获得目标方向
        Vector3 look = LookTrans.position - transform.position;
        //判断方向合理性
        if (look != Vector3.zero)
        {
            //获得要旋转的角度
            Quaternion targetRotation = Quaternion.LookRotation(look);
            //告诉相机旋转
            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, RatateSpeed);
        }
    }

    public void AddStone(float y)
    {
        pos.y = y;
        LookTrans.localPosition = pos;
    }

    void Update()
    {
        LookAtTarget();
    }

    public void OnReset()
    {
        LookTrans.localPosition = startPos;
        transform.rotation = StartRotate;
    }

}
