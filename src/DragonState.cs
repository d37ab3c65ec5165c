/// <summary>
/// 神龙的状态
/// </summary>
public enum DragonState
{
    //待机状态
    Idle,
    //喷火状态
    Fire,
    //起飞状态
    Fly,
    //选择
    Select,
}
