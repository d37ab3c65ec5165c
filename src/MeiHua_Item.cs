/*
 * Counts plum blossoms placed on this branch and disables its box collider from the second
 * placement on, so it stops taking clicks until OnReset restores both the count and the collider.
 */
using UnityEngine;

public class MeiHua_Item : Item
{
    private int _number = 0;

    private BoxCollider BoxCollider;
    protected override void Awake()
    {
       BoxCollider = GetComponent<BoxCollider>();
    }

    public void CreatPlum()
    {
        _number++;

        // The first call leaves _number at 1; the second makes it 2 and turns the collider off.
        if (_number >1)
        {
            BoxCollider.enabled = false;
        }
    }

    public override void OnReset()
    {
        _number = 0;

        BoxCollider.enabled = true;
    }
}
