// Stand-in for EasyTouch Controls' ETCInput: its axes read from Unity's input axes.
using UnityEngine;

public class ETCInput : MonoBehaviour
{
    public static float GetAxis(string axisName)
    {
        return Input.GetAxis(axisName);
    }

    /// <summary>
    /// The axis value as well: the stand-in's input gives no separate speed.
    /// </summary>
    public static float GetAxisSpeed(string axisName)
    {
        return Input.GetAxis(axisName);
    }
}
