/*
 * Maps a world point to the nearest of eight compass directions in the XY plane. Start builds the
 * direction list and pairs each entry with the PosType of the same index. It also drops a sphere
 * marker at the centre and at ten times each vector. GetDir then picks the direction with the
 * smallest angle to the input. Start must run before GetDir, because the list and the table are
 * filled there.
 */
using System.Collections.Generic;
using UnityEngine;

public class DiDongYi_DirTool : MonoBehaviour
{
    private Vector3[] Directions;

    /// <summary>
    /// The four axis vectors have length sqrt(2), the same as diagonals such as (1,1), so all eight
    /// markers lie on one circle of radius 10*sqrt(2).
    /// </summary>
    private Vector3 East = new Vector3(Mathf.Sqrt(2), 0);
    private Vector3 West = new Vector3(-Mathf.Sqrt(2), 0);
    private Vector3 South = new Vector3(0, -Mathf.Sqrt(2));
    private Vector3 North = new Vector3(0, Mathf.Sqrt(2));
    private Vector3 EastNorth = new Vector3(1, 1);
    private Vector3 EastSouth = new Vector3(1, -1);
    private Vector3 WestNorth = new Vector3(-1, 1);
    private Vector3 WestSouth = new Vector3(-1, -1);

    private Dictionary<Vector3, DiDongYi_ItemManager.PosType> DirectionTypes = new Dictionary<Vector3, DiDongYi_ItemManager.PosType>();

    private void Start()
    {
        Directions = new Vector3[] { East, West, South, North, EastNorth, EastSouth, WestNorth, WestSouth };

        // Directions must stay in the PosType order (East, West, South, North, then the four
        // diagonals), because each index i is cast straight to PosType.
        for (int i = 0; i < 8; i++)
        {
            DirectionTypes.Add(Directions[i], (DiDongYi_ItemManager.PosType)i);
        }

        CreatPos(Vector3.zero, "中心");
        CreatPos(East, "东");
        CreatPos(West, "西");
        CreatPos(South, "南");
        CreatPos(North, "北");
        CreatPos(EastNorth, "东北");
        CreatPos(EastSouth, "东南");
        CreatPos(WestNorth, "西北");
        CreatPos(WestSouth, "西南");
    }

    private void CreatPos(Vector3 pos, string Name)
    {
        GameObject go = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        go.transform.position = pos * 10;
        go.name = Name;
    }

    public DiDongYi_ItemManager.PosType GetDir(Vector3 inputPos)
    {
        Vector3 MinPos = Directions[0];

        foreach (Vector3 item in Directions)
        {
            // Strict less-than keeps the earlier of two equal angles. Take (3,1,0): it is about
            // 18.4 degrees from East and 26.6 from EastNorth, so East wins. All eight vectors have
            // the same length and no z, so a z component in the input scales every cosine equally
            // and never changes the pick.
            if (Vector3.Angle(item, inputPos) < Vector3.Angle(inputPos, MinPos))
            {
                MinPos = item;
            }
        }
        return DirectionTypes[MinPos];
    }

    /// <summary>
    /// Draws the compass lines in red and the circle through the markers in white, as editor gizmos
    /// only.
    /// </summary>
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawLine(North * 10, South * 10);
        Gizmos.DrawLine(East * 10, West * 10);
        Gizmos.DrawLine(WestNorth * 10, EastSouth * 10);
        Gizmos.DrawLine(EastNorth * 10, WestSouth * 10);

        Gizmos.color = Color.white;
        Gizmos.DrawWireSphere(Vector3.zero, 10 * Mathf.Sqrt(2));

        Gizmos.color = Color.red;
        Gizmos.DrawLine(North * 10, South * 10);
        Gizmos.DrawLine(East * 10, West * 10);
        
        Gizmos.color = Color.green;
    }
}
