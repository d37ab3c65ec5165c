/// <summary>
/// What a panel hides while a screenshot is taken (UIBase.OnScreenShotHidItem).
/// </summary>
public enum ScreenHidType
{
    /// <summary>
    /// Nothing is hidden.
    /// </summary>
    Null,
    /// <summary>
    /// The whole panel is hidden.
    /// </summary>
    All,
    /// <summary>
    /// Only the panel's "root" child is hidden.
    /// </summary>
    root,
}
