/*
 * An Item keyed by two button types, ButtonType and ButtonType2. Resetting it hides its object.
 */
using UnityEngine;
using Common;

public class BaoJiaoZi_JiaoZi : Item
{

    public ButtonType ButtonType2;

    public override void OnReset()
    {
        gameObject.SetActive(false);
    }
}
