/*
 * Adds nothing to IteManager; the constructor only passes the transform on.
 */
using UnityEngine;

public class LCX_ItemManager : IteManager
{
    public LCX_ItemManager(Transform lookat) : base(lookat)
    {
    }
}
