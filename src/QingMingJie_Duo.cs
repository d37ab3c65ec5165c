/*
 * Starts every child's walk animation at startup and stops them all after MoveTime seconds; each
 * direct child must carry an Animator.
 */
using UnityEngine;

public class QingMingJie_Duo : MonoBehaviour
{

	private Animator[] PeopleAnimator;

	public float MoveTime = 20;

	void Start ()
	{
		var count = transform.childCount;
		PeopleAnimator = new Animator[count];
		for (int i = 0; i < count; i++)
		{
			PeopleAnimator[i] = transform.GetChild(i).GetComponent<Animator>();
			PeopleAnimator[i].SetBool("Move", true);
		}
		Invoke("MoveEnd", MoveTime);
	}
	private void MoveEnd()
	{
		for (int i = 0; i < PeopleAnimator.Length; i++)
		{
			PeopleAnimator[i].SetBool("Move", false);
		}
	}


}
