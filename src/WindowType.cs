/// <summary>
/// Three window kinds stored in one byte, with None as zero.
/// </summary>
public enum WindowType : byte
{
	None,
	Normal,
	Alert
}
