using UnityEngine;

public class DaYuZhiShui_Item : Item
{
    public ParticleSystem Water;

    public float Time = 5f;

    public override void ShowItem(bool show)
    {
        if (show)
        {
            CancelInvoke("StopWater");
            // Rate over time is forced to 0 before Play, so each show starts with that emission
            // setting.
            var emission = Water.emission;
            emission.rateOverTime = 0;
            Water.Play();
            Animator.SetTrigger("Down");
            GameManager.Instance.PlaySound(SoundTypeEnum.DaYuZhiShui_WaterDown);
            GameManager.Instance.PlaySound(SoundTypeEnum.DaYuZhiShui_Water, AudioType.Loop);
        }
        else
        {
            Animator.SetTrigger("Up");
            // The water and the loop sound stop Time seconds after raising (5 by default), unless it
            // is lowered again first. Invoke looks up StopWater by name, so renaming it breaks this.
            Invoke("StopWater", Time);
            GameManager.Instance.PlaySound(SoundTypeEnum.DaYuZhiShui_Water_Up);
        }
    }

    private void StopWater()
    {
        Water.Stop();
        GameManager.Instance.StopAudio(AudioType.Loop);
    }
}
