using UnityEngine;

/// <summary>
/// Steps a vertical frame strip on the line renderer's first material. With m_row 4, offsets go 0,
/// 0.25, 0.5, 0.75 and then repeat, one step every 1/m_fps seconds.
/// </summary>
public class FightRollingCtrl_Y : MonoBehaviour {
	//当前材质
	public Material m_mat;
	//动态更新帧时间
	private float m_nextUpdateTime;
	//帧序号
	private int m_idx;
	//每帧的列数
	public float m_row = 1;
	//帧率
	public float m_fps = 5;
	// Use this for initialization
	void Start () {
		//初始化当前时间
		m_nextUpdateTime = Time.time;
		LineRenderer render =gameObject.GetComponent<LineRenderer>();
		if (render != null) {
			//获取当前材质
			m_mat = render.materials[0];
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The timer advances by one frame period per step, so after a stall the steps catch up one
		// per Update.
		if (Time.time < m_nextUpdateTime) {
			return;
		}
		//计算出所在的行号
		var currLine = m_idx % (int)m_row;
		m_idx++;
		//动态更新column偏移量
		var col = currLine / m_row;
		//动态更新timer
		m_nextUpdateTime += (1 / m_fps);
		//根据行数计算y轴的偏移量
		m_mat.SetTextureOffset("_MainTex", new Vector2(0, col));
	}
}
