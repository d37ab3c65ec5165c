/// <summary>
/// Adds nothing to Item. The manager reads its ButtonType on click to choose an animation.
/// </summary>
public class FengCHuiCheLun_ClickItem : Item
{

}
