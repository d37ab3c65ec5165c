/// <summary>
/// Image format of a saved screenshot.
/// </summary>
public enum ScreenShotFormat
{
    Jpg,
    Png,
}
