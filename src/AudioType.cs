/// <summary>
/// 音频类型
/// </summary>
public enum AudioType
{
    /// <summary>
    /// 普通
    /// </summary>
    Common,

    /// <summary>
    /// 循环，播放一遍结束
    /// </summary>
    Loop,

    /// <summary>
    /// 背景
    /// </summary>
    AudioBGM,

    /// <summary>
    /// UI音效
    /// </summary>
    UI,

    /// <summary>
    /// 古诗朗读音效
    /// </summary>
    Song,
}
