using UnityEngine;


public class TextureOffsetAnimation : MonoBehaviour {

	public bool mainTexMove;//是否主贴图移动
	public bool bumpTexMove;//是否法线贴图移动
	//offSpeed分两个量
	//float型的  u (x without z)   v (z without x)
	public Vector2 offsetSpeed=new Vector2(0,0);
	//动态更新帧时间
	private float m_nextUpdateTime;
	//帧序号
	private int m_idx;
	//贴图的行数
	public int m_row = 1;
	//当前x坐标偏移
	private float main_x_offset;
	//当前y坐标偏移
	private float main_y_offset;
	//贴图帧率
	public int fps = 24;
	//渲染器
	private Renderer _myRenderer;
	//赋值材质
	private Material _myMaterial;

	void Start () {
		m_nextUpdateTime = Time.time;
		// Zero or negative rows become 1, so 1f/m_row below never divides by zero.
		if (m_row <= 0) {
			m_row = 1;
		}
		//拿到材质信息
		if (_myRenderer==null) {
			_myRenderer = this.GetComponent<Renderer>();
		}

		if(_myMaterial==null&&_myRenderer!=null)
		{
		    //获取当前的材质
			_myMaterial=_myRenderer.material;
		}
	}

	void Update () {
		//动帧处理
		if(Time.time>=m_nextUpdateTime)
		{
			// Each step moves up by one row height: 0.25 for four rows, every 1/fps seconds.
			m_idx++;
			//设置y轴偏移量
			//根据fps计算下一次更新y轴偏移的时间
			main_y_offset-=1f/m_row;
			m_nextUpdateTime += (1.0f / fps);

		}

		// The flags only decide whether scrolling is added. The main texture offset is written
		// every frame either way.
		if (mainTexMove||bumpTexMove) {
			//先设置x偏移参数值
			main_x_offset+=Time.deltaTime*offsetSpeed.x;
			//设置y轴偏移参数
			main_y_offset+=Time.deltaTime*offsetSpeed.y;
		}
		//设置主贴图偏移量
		_myMaterial.SetTextureOffset("_MainTex",new Vector2 (main_x_offset, main_y_offset));

		// The normal map reuses the main texture's offset, so both stay aligned.
		if (bumpTexMove) {
			//根据材质动画参数
			//设置法线贴图的偏移量
			_myMaterial.SetTextureOffset("_BumpMap",new Vector2 (main_x_offset, main_y_offset));
		}
	}
	private void AnimationUpdate()
    {

    }
}
