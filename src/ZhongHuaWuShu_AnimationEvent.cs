/*
 * Plays the punches sound. The method is private, so it is reached by name, for example from an
 * animation event.
 */
using UnityEngine;

public class ZhongHuaWuShu_AnimationEvent : MonoBehaviour
{
	private void PlaySound()
	{
		GameManager.Instance.PlaySound(SoundTypeEnum.ZhongHuaWuShu_Punches);
	}
}
