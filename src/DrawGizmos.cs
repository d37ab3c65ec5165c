/*
 * Runs in edit mode as well. When enabled, it collects the transforms that
 * GameObjectUtil.GetChildren returns and removes their own DrawGizmos components. It then draws a
 * sphere of radius size at each of those transforms.
 */
using UnityEngine;
[ExecuteInEditMode]
public class DrawGizmos : MonoBehaviour
{
	public Transform[] points;

	public Color gizmosColor = Color.red;

	//必须大于0
	public float size = 0.5f;

	private void OnEnable()
	{
		points = GameObjectUtil.GetChildren(transform);
		foreach (var point in points)
		{
			DrawGizmos obj = point.GetComponent<DrawGizmos>();
			if (obj != null) DrawGizmos.DestroyImmediate(obj);
		}
	}

	private void OnDrawGizmos()
	{
		Gizmos.color = gizmosColor;
		// The points array is filled in OnEnable, so this assumes OnEnable has already run.
		if (this.points.Length > 0)
		{
			int i = 0;
			while (i < this.points.Length)
			{
				Gizmos.DrawSphere(this.points[i].position, size);
				i++;
			}
		}
	}
}
