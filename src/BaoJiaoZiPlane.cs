/*
 * Runs a four-step selection flow in the UI and forwards each accepted click to
 * GameManager.Instance.OnButtonClick, so the scene manager can follow the same steps. Lv counts
 * the steps. OnItemButtonClick sends each button type to a per-step handler, and Type0Button
 * (NextButton) checks the current step's picks before the OntNextLvButtonClick coroutine swaps in
 * the next ButtonLv group. Step four starts a looping sprite animation and a loop sound for the
 * picked mode. The final next click hides those images and stops the loop audio. OnResetButton
 * returns the flow to step zero.
 */
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Common;
using UnityEngine;

/// <summary>
/// Keeps one selection per step. Lv1Item is a toggled list, Lv2Item collects Type8Button and
/// Type9Button once each, and Lv3Item and Lv4Item hold only the latest pick.
/// </summary>
public class BaoJiaoZiPlane : ItemTooltipPlane
{

    /// <summary>
    /// 当前步骤的按钮
    /// </summary>
    public GameObject[] ButtonLv;

    /// <summary>
    /// The delay before the next group appears, indexed by the step being entered (1 to 3), so the
    /// array needs at least four entries.
    /// </summary>
    public float[] WaitLvTime;

    /// <summary>
    /// 下一步按钮
    /// </summary>
    private GameObject NextButton;

    /// <summary>
    ///第一步选中的蔬菜
    /// </summary>
    private List<ButtonType> Lv1Item = new List<ButtonType>(7);


    /// <summary>
    /// 第二步选中的东西
    /// </summary>
    private List<ButtonType> Lv2Item = new List<ButtonType>(2);


    /// <summary>
    /// 第三步选中的类型
    /// </summary>
    private ButtonType Lv3Item;


    /// <summary>
    /// 第四步选中的类型
    /// </summary>
    private ButtonType Lv4Item;

    /// <summary>
    /// 技能展示
    /// </summary>
    public Sprite[] Effect;

    /// <summary>
    /// 蒸气至尊效果
    /// </summary>
    public Sprite[] steam;

    /// <summary>
    /// 油炸简效果
    /// </summary>
    public Sprite[] you;


    /// <summary>
    /// Shown only while StartEffect runs. LoopEffest also moves it to pos1.
    /// </summary>
    public Image EffectImage;

    /// <summary>
    /// Animated with the steam sprites when Type13Button is picked.
    /// </summary>
    public Image steamImage;

    /// <summary>
    /// Animated with the same steam sprites when Type14Button is picked.
    /// </summary>
    public Image steam2Image;

    /// <summary>
    /// Animated with the you sprites when Type15Button is picked.
    /// </summary>
    public Image YouImage;
    /// <summary>
    /// 当前步骤
    /// </summary>
    private int Lv;

    /// <summary>
    /// Written to EffectImage's local position each time a step-four loop starts.
    /// </summary>
    public Vector3 pos1;

    public Vector3 pos2;
    public Vector3 pos3;

    /// <summary>
    /// Handle of the running step-four animation. It is kept so the next pick can stop it, and only
    /// one loop runs at a time.
    /// </summary>
    Coroutine loop;

    protected override void Awake()
    {
        base.Awake();
        // The first ItemButton with Type0Button becomes NextButton. It is hidden while a step
        // changes and shown again when the next group appears.
        ItemButton = transform.Find("root/Button").GetComponentsInChildren<ItemButton>();
        foreach (var item in ItemButton)
        {
            if (item.ButtonType == ButtonType.Type0Button)
            {
                NextButton = item.gameObject;
                break;
            }
        }
    }

    protected override void Start()
    {
        base.Start();
        // Camera rotation and zoom stay locked while choices are made. They are unlocked after the
        // last step.
        if (CameraController.Instance)
        {
            CameraController.Instance.LockCameraRotateAndScale(true);
        }
        if (GameManager.Instance)
        {
            GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_BaoJiaoZi, true, 0.65f);
        }

        EffectImage.enabled = false;
    }

    /// <summary>
    /// Returns false on every path. An invalid next click returns early, before GameManager is
    /// notified, so the scene manager's step counter does not move ahead of Lv.
    /// </summary>
    public override bool OnItemButtonClick(ButtonType buttonType)
    {

        // Any type up to Type7Button other than Type0Button counts as a step-one pick. This
        // depends on the enum's declared order.
        if (buttonType != ButtonType.Type0Button && buttonType <= ButtonType.Type7Button)
        {
            OnLv1ButtonClick(buttonType);
        }
        else if (buttonType == ButtonType.Type8Button || buttonType == ButtonType.Type9Button)
        {
            OnLv2ButtonClick(buttonType);
        }
        else if (buttonType == ButtonType.Type10Button || buttonType == ButtonType.Type11Button || buttonType == ButtonType.Type12Button)
        {
            OnLv3ButtonClick(buttonType);
        }
        else if (buttonType == ButtonType.Type13Button || buttonType == ButtonType.Type14Button || buttonType == ButtonType.Type15Button)
        {
            OnLv4ButtonClick(buttonType);
        }
  else if (buttonType == ButtonType.Type0Button)
        {
            // Each check applies only at its own Lv. Step one needs four or more picks, step two
            // needs both items, and steps three and four need one pick each.
            if (Lv == 0 && Lv1Item.Count < 4)
            {
                UIManager.ShowPlane(UIType.MessageBox, "请选择更多的食材！！");
                return false;
            }

            if (Lv == 1 && Lv2Item.Count < 2)
            {
                UIManager.ShowPlane(UIType.MessageBox, "请选择更多的食材！！");
                return false;
            }

            if (Lv == 2 && Lv3Item == ButtonType.None)
            {
                UIManager.ShowPlane(UIType.MessageBox, "请选择更多的食材！！");
                return false;
            }

            if (Lv == 3 && Lv4Item == ButtonType.None)
            {
                UIManager.ShowPlane(UIType.MessageBox, "请选择一种烹饪方式！！");
                return false;
            }

            // Leaving step four unlocks the camera, plays the finish sound, hides all three
            // cooking images and stops the loop audio.
            if (Lv == 3 && Lv4Item != ButtonType.None)
            {
                ShowScaleButton(true);
                CameraController.Instance.LockCameraRotateAndScale(false);
                GameManager.Instance.PlaySound(SoundTypeEnum.BaoJiaoZi_Finish);
                steamImage.enabled = YouImage.enabled = steam2Image.enabled = false;
                GameManager.Instance.StopAudio(AudioType.Loop);
            }

            // Only the moves from step 0 and step 1 play the StartEffect animation.
            if (Lv <= 1)
            {
                PlayEffect();
            }

            StartCoroutine(OntNextLvButtonClick());
        }
        GameManager.Instance.OnButtonClick(buttonType);
        return false;
    }


    /// <summary>
    /// Clicking the same pick a second time removes it, so Lv1Item acts as a set. The sound plays
    /// in both cases.
    /// </summary>
    void OnLv1ButtonClick(ButtonType buttonType)
    {
        if (Lv1Item.Contains(buttonType))
        {
            Lv1Item.Remove(buttonType);
        }
        else
        {
            Lv1Item.Add(buttonType);
        }
        PlaySound(buttonType);

    }

    /// <summary>
    /// The clicked button is disabled so each item is taken once. The Contains guard caps Lv2Item
    /// at two entries, which is the count the next check needs.
    /// </summary>
    void OnLv2ButtonClick(ButtonType buttonType)
    {
        foreach (var item in ItemButton)
        {
            if (item.ButtonType == buttonType)
            {
                item.SetInteractable(false);

            }
        }


        if (!Lv2Item.Contains(buttonType))
        {
            Lv2Item.Add(buttonType);
        }
        PlaySound(buttonType);
    }

    /// <summary>
    /// A later pick overwrites Lv3Item and moves the highlight to the new button.
    /// </summary>
    void OnLv3ButtonClick(ButtonType buttonType)
    {
        foreach (var item in ItemButton)
        {
            if (item.ButtonType == buttonType)
            {
                ShowButtonEffect(item.gameObject);
                break;
            }
        }
        Lv3Item = buttonType;

        PlaySound(buttonType);
    }

    /// <summary>
    /// Stops the previous loop, stops the loop audio and hides all three images before starting the
    /// new one, so switching modes never leaves two animations running. For example, Type13Button
    /// animates steamImage and plays BaoJiaoZi_Zhu.
    /// </summary>
    void OnLv4ButtonClick(ButtonType buttonType)
    {
        if (loop != null)
        {
            StopCoroutine(loop);
        }
        GameManager.Instance.StopAudio(AudioType.Loop);
        steamImage.enabled = YouImage.enabled = steam2Image.enabled = false;


        // Stays None for any type outside 13 to 15, but OnItemButtonClick only sends those three
        // here.
        SoundTypeEnum sound = SoundTypeEnum.None;
        switch (buttonType)
        {
            case ButtonType.Type13Button:
                loop = StartCoroutine(LoopEffest(steamImage, steam));
                sound = SoundTypeEnum.BaoJiaoZi_Zhu;
                break;


            case ButtonType.Type14Button:
                loop = StartCoroutine(LoopEffest(steam2Image, steam));
                sound = SoundTypeEnum.BaoJiaoZi_Zheng;
                break;


            case ButtonType.Type15Button:
                loop = StartCoroutine(LoopEffest(YouImage, you));
                sound = SoundTypeEnum.BaoJiaoZi_Jian;
                break;
        }

        GameManager.Instance.PlaySound(sound, AudioType.Loop, false, 1);


        foreach (var item in ItemButton)
        {
            if (item.ButtonType == buttonType)
            {
                ShowButtonEffect(item.gameObject);
                break;
            }
        }

        PlaySound(buttonType);
        Lv4Item = buttonType;
    }

    /// <summary>
    /// The sound id is BGM_BaoJiaoZi plus the button's integer value, so the SoundTypeEnum entries
    /// after BGM_BaoJiaoZi must follow the button order. For example, a button with value 3 plays
    /// the entry three places after BGM_BaoJiaoZi.
    /// </summary>
    void PlaySound(ButtonType buttonType)
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.BGM_BaoJiaoZi + (int)buttonType, AudioType.UI, false, 1);
    }

    /// <summary>
    /// Shows only ButtonLv[0], sets Lv to 0, clears every selection and locks the camera again.
    /// </summary>
    protected override void OnResetButton()
    {
        for (int i = 0; i < ButtonLv.Length; i++)
        {
            ButtonLv[i].SetActive(i == 0);
        }
        ChooseButton = null;
        ReSetButton.gameObject.SetActive(false);
        Lv = 0;

        CameraController.Instance.LockCameraRotateAndScale(true);
        NextButton.SetActive(true);
        UIManager.ShowEffectPlane(EffectType.Strong, true);
        Lv1Item.Clear();
        Lv2Item.Clear();
        Lv3Item = ButtonType.None;
        Lv4Item = ButtonType.None;
        ShowScaleButton(false);
        ChangeCamera(0, 30, 50, 50, 20, 100, -80, 80, 5, 66);
        ShowButtonEffect(null);
    }

    /// <summary>
    /// Hides every group and increments Lv at once, then waits. For Lv 1 to 3 it waits
    /// WaitLvTime[Lv] and shows group Lv. When Lv reaches 4, it waits one second and shows the
    /// reset button instead of a next group.
    /// </summary>
    IEnumerator OntNextLvButtonClick()
    {
        foreach (var item in ButtonLv)
        {
            item.SetActive(false);
        }

        Lv++;
        bool nextButton = Lv <= 3;
        NextButton.SetActive(false);


        Debug.Log(Lv + "  " + nextButton);

        if (nextButton)
        {
            yield return new WaitForSeconds(WaitLvTime[Lv]);

            NextButton.SetActive(nextButton);

            for (int i = 0; i < ButtonLv.Length; i++)
            {
                ButtonLv[i].SetActive(i == Lv);
                // Buttons are re-enabled here, which clears the disabled state left by step-two
                // picks.
                ItemButton[] items = ButtonLv[i].GetComponentsInChildren<ItemButton>();
                foreach (var item in items)
                {
                    item.SetInteractable(true);
                }
                
            }

            ShowScaleButton(false);

        }
        else
        {
            yield return new WaitForSeconds(1);
            ReSetButton.gameObject.SetActive(true);
            ShowScaleButton(true);
            CameraController.Instance.LockCameraRotateAndScale(false);
        }

    }

    void PlayEffect()
    {
        StartCoroutine(StartEffect());
    }

    /// <summary>
    /// Cycles through the Effect sprites every 0.1 s, wrapping the index with modulo. It keeps
    /// going while the summed timer is at most 1.5, so the animation lasts about 1.5 to 1.6
    /// seconds.
    /// </summary>
    IEnumerator StartEffect()
    {


        WaitForSeconds wait = new WaitForSeconds(0.1f);
        float time = 1.5f;
        float timer = 0;
        int effectIndex = 0;
        GameManager.Instance.PlaySound(SoundTypeEnum.BaoJiaoZi_Effect);
        EffectImage.enabled = true;
        while (timer <= time)
        {
            EffectImage.sprite = Effect[effectIndex];
            yield return wait;
            effectIndex++;
            effectIndex %= Effect.Length;
            timer += 0.1f;
        }
        EffectImage.enabled = false;

    }

    /// <summary>
    /// Never ends on its own. It keeps cycling the sprites until StopCoroutine is called with the
    /// loop handle.
    /// </summary>
    IEnumerator LoopEffest(Image image, Sprite[] sprites)
    {
        WaitForSeconds wait = new WaitForSeconds(0.1f);
        int effectIndex = 0;
        EffectImage.transform.localPosition = pos1;
        image.enabled = true;
        while (true)
        {

            image.sprite = sprites[effectIndex];
            yield return wait;
            effectIndex++;
            effectIndex %= sprites.Length;
        }
    }

}
