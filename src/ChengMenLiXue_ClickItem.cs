/*
 * Click counter whose collider stays off from Awake until OnReset. OnClick returns true from the
 * Max-th click onward and disables the collider at that point; with Max 5, that is the fifth
 * click.
 */
using UnityEngine;

public class ChengMenLiXue_ClickItem : MonoBehaviour
{
    private Collider Collider;
    public int Max = 5;

    public int   Index
    {
        get;
        set;
    }

    void Awake()
    {
        Index = 0;
        Collider = GetComponent<Collider>();
        Collider.enabled =false;
    }

    public bool OnClick()
    {
        Index++;
        if (Index >= Max)
        {
            Collider.enabled =false;
        }
        return Index >= Max;
    }

    public void OnReset()
    {
        Index = 0;
        Collider.enabled =true;
    }
}
