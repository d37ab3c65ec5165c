/*
 * Holds one piece's start position and its Pos child as LongZhuPos, replacing any value assigned
 * in the Inspector. ChangePos(true) sets its local position to minus five times its first child's
 * up vector with y zeroed, which is not renormalised and so can be shorter than 5.
 * ChangePos(false) restores the start position.
 */
using DG.Tweening;
using UnityEngine;

public class DiDongYi_HM : MonoBehaviour
{
    private Vector3 StartPos;
    private Vector3 dir;

    public DiDongYi_ItemManager.PosType PosType;
    public Transform LongZhuPos;

    private void Awake()
    {
        StartPos = transform.position;
        LongZhuPos = transform.Find("Pos");
    }

    public void ChangePos(bool contorl)
    {
        if (contorl)
        {
            dir = transform.GetChild(0).up;
            dir.y = 0;
            transform.localPosition = dir * -5;
        }
        else
        {
            OnReset();
        }
    }

    public void OnReset()
    {
        transform.position = StartPos;
    }
}
