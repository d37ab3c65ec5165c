/*
 * A rower that fires the named trigger on its child Animator, skipping it when inactive or without
 * an Animator.
 */
using UnityEngine;

public class SaiLongZhou_People : MonoBehaviour
{
    Animator Animator;

    private void Awake()
    {
        Animator = gameObject.GetComponentInChildren<Animator>();
    }

    public void OnGameOver(string anima)
    {
        if (gameObject.activeSelf&&Animator)
        {
            Animator.SetTrigger(anima);
        }
    }

}
