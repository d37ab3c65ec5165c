/*
 * A UIBase panel whose empty Awake keeps the base Awake from running.
 */
using UnityEngine;

public class LoadSceneMask : UIBase
{
    protected override void Awake()
    {
    }
}
