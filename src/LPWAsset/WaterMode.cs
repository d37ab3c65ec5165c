/*
 * Flags enum where Simple is zero and Reflective and Refractive can combine.
 */
namespace LPWAsset
{
	[System.Flags]
	public enum WaterMode
	{
		Simple,
		Reflective,
		Refractive
	}
}
