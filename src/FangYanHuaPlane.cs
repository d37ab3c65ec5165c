/// <summary>
/// Adds nothing to ItemTooltipPlane, so this plane behaves exactly as its base.
/// </summary>
public class FangYanHuaPlane : ItemTooltipPlane
{
}
