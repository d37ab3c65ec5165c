/*
 * Adds nothing to IteManager; only forwards its Transform to the base.
 */
using UnityEngine;

public class NullItemManager : IteManager
{
    public NullItemManager(Transform lookat) : base(lookat)
    {

    }
}
