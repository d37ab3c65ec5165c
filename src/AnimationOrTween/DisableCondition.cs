/*
 * Disable choices whose -1 and 1 values match Direction's Reverse and Forward.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward
	}
}
