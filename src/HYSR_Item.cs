using UnityEngine;

/// <summary>
/// Idnex is the sun's number, matched against Ang values divided by 4.
/// </summary>
public class HYSR_Item : Item
{
    public int Idnex;
}
