/// <summary>
/// 音效的长度类型
/// </summary>
public enum EffectType
{
	/// <summary>
	/// 未定义
	/// </summary>
	None,

	/// <summary>
	/// 短音效,如按钮的点击
	/// </summary>
	Soft,

	/// <summary>
	/// 长音效,如UI的转化
	/// </summary>
	Strong,

	/// <summary>
	/// 短音效,同时作用的个数不超过4个
	/// </summary>
	SoftSoundStrong,

	/// <summary>
	/// 左侧播放器长音效,右侧播放器短音效
	/// </summary>
	StrongtSoundSoft,

	/// <summary>
	/// 循环音效
	/// </summary>
	Loop,
}
