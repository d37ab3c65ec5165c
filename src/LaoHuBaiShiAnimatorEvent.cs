/*
 * Shows the fish and plays the eating sound during feeding. ShowFish(0) starts the looping Eat
 * sound through the parent CATControl, shows the fish and schedules HiwFish after ShowTime.
 * ShowFish(1) stops the sound and hides the fish, and other values do nothing. PlayAnimatoin
 * activates the object and plays its Animation only for "Mouse".
 */
using UnityEngine;

public class LaoHuBaiShiAnimatorEvent : MonoBehaviour
{
    //投食动画 条鱼
    public Renderer Renderer;
    private Animation Animation;

    private CATControl CATControl;
    public float ShowTime = 4;//持续显示的时间

    private void Start()
    {
        Animation = GetComponent<Animation>();

        if (Renderer)
        {
            Renderer.enabled = false;
        }

        CATControl = GetComponentInParent<CATControl>();

    }

    void ShowFish(int idnex)
    {
        if (idnex == 0)
        {
            CATControl.PlaySound(CatTypeEnum.Eat, true);
            Renderer.enabled = true;
            Invoke("HiwFish", ShowTime);
        }
        else if (idnex == 1)
        {
            CATControl.StopSound();
            Renderer.enabled = false;
        }

    }

    void HiwFish()
    {
        Renderer.enabled = false;
    }

    //点击播放动画
    public void PlayAnimatoin(string name)
    {
        gameObject.SetActive(true);
        if (name == "Mouse")
        {
            Animation.Play();
        }
    }



}
