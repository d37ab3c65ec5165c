/// <summary>
/// Thirteen animation choices valued 0 to 12, with None as default.
/// </summary>
public enum UI_ANIM
{
	None,
	AlphaInOut,
	LineDownBack,
	ScaleOutBack,
	OutBounce,
	LeftInRightOut,
	RightInLeftOut,
	LeftIn,
	RightIn,
	LeftInLeftOut,
	RightInRightOut,
	HighSmallToBig,
	easeOutElastic
}
