/// <summary>
/// Uses ItemTooltipPlane's behaviour unchanged, overriding nothing.
/// </summary>
public class JiusSeLuPlane : ItemTooltipPlane
{

}
