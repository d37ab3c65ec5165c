/*
 * Grid cell that exposes its world position and a settable reference to the city item it holds.
 */
using UnityEngine;

public class ZhengHe_Gird : MonoBehaviour
{
    public ZhengHe_CityItem ZhengHe_CityItem
    {
        get;
        set;
    }

    public Vector3 Pos
    {
        get
        {
            return transform.position;
        }
    }

}
