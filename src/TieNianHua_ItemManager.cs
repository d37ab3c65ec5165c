/*
 * Item manager that only passes its look-at transform to IteManager, adding no behaviour.
 */
using UnityEngine;

public class TieNianHua_ItemManager : IteManager
{
    public TieNianHua_ItemManager(Transform lookat) : base(lookat)
    {
    }
}
