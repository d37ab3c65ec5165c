/*
 * Plays trigger "1" or "2" at random, then hides itself after time seconds.
 */
using UnityEngine;

public class QingMingJie_People : Item
{
	public float time = 40;

	public void ChangeType()
	{
		Animator.SetTrigger((Random.Range(1, 3)) + "");
		Invoke("MoveEnd", time);
	}

	private void MoveEnd()
	{
		ShowItem(false);
	}
}
