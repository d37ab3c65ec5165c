/// <summary>
/// Inherits everything from Item and adds no members of its own.
/// </summary>
public class XiaoZhongYi_Doctor : Item
{
}
