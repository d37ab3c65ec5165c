/*
 * At game over the background animation runs five times faster for 1.5 seconds, then slows to half
 * speed; reset restores normal speed.
 */
using UnityEngine;

public class SaiLongZhou_BackGround : Item
{
    public void GameOver()
    {
        Animator.speed = 5f;
        CancelInvoke();      
        Invoke("Over",1.5f);

    }

    private void Over()
    {
        Animator.speed = 0.5f;
    }

    public override void OnReset()
    {
        CancelInvoke();
        base.OnReset();
        Animator.speed = 1f;
    }
}
