/// <summary>
/// Reset only clears the chosen button, replacing the base reset.
/// </summary>
public class LaoShuJiaNvPlane : ItemTooltipPlane
{
    /// <summary>
    /// 有可能换装没有换全
    /// </summary>
    protected override void OnResetButton()
    {
        ChooseButton = null;
    }
}
