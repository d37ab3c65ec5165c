/*
 * Drives the tiger character. Scene clicks reach OnCatClick, which picks a random idle action.
 * Button presses reach OnButtonClick, which shows one of four models and schedules a delayed
 * sound. The Animator and AudioSource are set in Awake and shared by every method. Each button
 * press first runs StopSound, which cancels every pending Invoke on this component, so a new press
 * discards the previous delayed sound or reset. Climb schedules ResetCamera, which returns to the
 * plain tiger through the None path.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 老虎 控制角色
/// </summary>
public class CATControl : MonoBehaviour
{
    private Animator Animator; //控制老虎动画 

    public GameObject OriginalCat; //正常老虎

    public GameObject Mouse; //带老鼠的老虎

    //Item 2
    public GameObject Treen; //绕树三圈
    public GameObject Wall; //爬墙头

    //角色声音
    private AudioSource AudioSource;

    //走的油画
    private bool Walk;
    
    private void Awake()
    {


        Animator = GetComponentInChildren<Animator>();

        AudioSource = gameObject.AddComponent<AudioSource>();

    }
    void Start()
    {
      
    }

    public void OnCatClick()
    {
        //随机一个状态 舔舐 挠痒 转圈
        
      int  index = Random.Range((int)CatTypeEnum.TianShi, (int)CatTypeEnum.ZhuanQuan + 1);

        SetCatAnimator((CatTypeEnum)index);

    }

    private void SetCatAnimator(CatTypeEnum catType)
    {

        // The enum member's name is also the Animator parameter name, so the triggers and the Walk
        // bool must match CatTypeEnum names exactly; nothing happens unless layer 0 is in Idle and
        // no walk is under way.
        var _name = catType.ToString();
        ///走
        if (Animator.GetCurrentAnimatorStateInfo(0).IsName("Idle") && !Walk)
        {
            //正在走动 就不要调用这些动画
            if (catType == CatTypeEnum.Walk)
            {
                Walk = true;
                Animator.SetBool(_name , Walk);
                // Walk stays true for three seconds, then SetWalkAniamtor clears the flag and the
                // bool so SetCatAnimator can act again.
                Invoke("SetWalkAniamtor",3);
            }
            else 
            {
                Animator.SetTrigger(_name); //其他随机播放
                PlaySound(catType);
            }

        }


    }

    void SetWalkAniamtor()
    {        
        Walk = false;
        Animator.SetBool(CatTypeEnum.Walk.ToString(), Walk);

    }

    private void SetCatAnimator(int type)
    {
       
        if (Animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            Animator.SetTrigger(type + string.Empty);
        } 
            PlaySound((CatTypeEnum) type);

    }

    //爬树  爬墙

    public void Climb(CatTypeEnum catType)
    {

      
        if (catType == CatTypeEnum.ClimbTree)
        {
            //爬到一定的时间 自动归位 走路动画 归位
            Invoke("ResetCamera", 4);

        }
        else if (catType == CatTypeEnum.ClimbWall)
        {
            Debug.Log("爬墙，动画，声音");
            Invoke("ResetCamera", 4);
        }

        if (catType == CatTypeEnum.Eat)//吃鱼动画是动画事件播放声音
        {
            return;
        }
        // Every type other than Eat plays the same Climb sound, including types that schedule no
        // reset.
        PlaySound(CatTypeEnum.Climb); //声音相同

        //点击后并不归位 摄像机锁定
    }

    /// <summary>
    /// 爬树、爬墙后归位：回到原来的老虎，同None按钮
    /// </summary>
    void ResetCamera()
    {
        OnButtonClick(ButtonType.None);
    }

    /// <summary>
    /// 捉到老鼠生成两个东西 老虎物体疼 老虎带老鼠
    /// </summary>
    public void CatchMouse()
    {
        OriginalCat.SetActive(false);
        Mouse.SetActive(true);
    }

    /// <summary>
    /// 播放不同动画
    /// </summary>
    /// <param name="buttonType"></param>
    public void OnButtonClick(ButtonType buttonType)
    {
        StopSound();
        switch (buttonType)
        {
            case ButtonType.None:
                break;
            case ButtonType.Type1Button:
                Invoke("PlayMouseSound", 3);
                break;
            case ButtonType.Type2Button:
                Invoke("PlayClimbSound", 1);
                //树
                break;
            case ButtonType.Type3Button:
                Invoke("PlayClimbSound", 1);
                //墙
                break;

        }

        // One of the four objects is active for None, Type1Button, Type2Button or Type3Button; any
        // other type leaves all four hidden.
        OriginalCat.SetActive(buttonType == ButtonType.None);
        Mouse.SetActive(buttonType == ButtonType.Type1Button);

        Treen.SetActive(buttonType == ButtonType.Type2Button);
        Wall.SetActive(buttonType == ButtonType.Type3Button);


    }


    public void StopSound()
    {
        CancelInvoke();
        AudioSource.loop = false;
        AudioSource.Stop();

    }

    public void PlaySound(CatTypeEnum catSound,bool loop=false)
    {
        AudioSource.loop = loop;
        // The cast keeps the underlying number, so each CatTypeEnum value plays the SoundTypeEnum
        // member with the same value.
        AudioSource.clip=GameManager.Instance.GetAudioClip((SoundTypeEnum)catSound);
        AudioSource.Play();
    }

    void PlayMouseSound()
    {
      // These delayed sounds go through GameManager, not this component's AudioSource.
      GameManager.Instance.PlaySound(SoundTypeEnum.LH_Mouse);
    }

    void PlayClimbSound()
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.LH_Climb);

    }
}
