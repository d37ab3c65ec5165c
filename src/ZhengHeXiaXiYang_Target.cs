/*
 * A route point the ship can sail to. Its position is fixed at Awake, and Arrive records whether
 * the ship has reached a port that has a ButtonType. The ship sets Arrive through OnShipArrive and
 * the manager clears it through OnReset.
 */
using UnityEngine;

public class ZhengHeXiaXiYang_Target : Item
{
    public string TargetName;
    public string[] ItemUIPath;

    public Vector3 TargetPos
    {
        get; private set;
    }

    public bool Arrive
    {
        get;
        private set;
    }

    protected override void Awake()
    {
        // The position is stored once, so later changes to the transform do not change where the
        // ship sails.
        TargetPos = transform.position;
        Arrive = false;
    }
    
    private void Start()
    {

    }

    public override void OnReset()
    {
        Arrive = false;
    }

    public void OnShipArrive()
    {
        // Targets with None are never marked as reached, so they can be clicked again.
        if (ButtonType != ButtonType.None)
        {
            Arrive = true;
        }
    }
}
