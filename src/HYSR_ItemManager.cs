/*
 * Wires up the sun-shooting scene. It finds the suns, the gong and its camera, the boom effect,
 * the boy and two scene roots, and links the gong back to itself. Angle buttons turn the gong, and
 * a click that hits anything from the gong camera fires it. The gong later calls RemoveSun to hide
 * a sun and show the boom. When one sun is left it sends Type2, and when none are left it sends
 * Type3. HYSR_ItemPlane answers these with Type4 or Type5, which CallBack turns into the Win or
 * Lose scene.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class HYSR_ItemManager : IteManager
{
    private HYSR_Gong HYSR_Gong;

    private HYSR_ItemBoom HYSR_ItemBoom;

    private HYSR_Boy HYSR_Boy;

    private Camera GongCamera;

    /// <summary>
    /// SunData keeps every sun for reset; RemainingSun holds those still in the sky.
    /// </summary>
    private List<HYSR_Item> SunData = new List<HYSR_Item>();

    private List<HYSR_Item> RemainingSun = new List<HYSR_Item>();

    private GameObject Scene0;

    private GameObject Scene1;

    public HYSR_ItemManager(Transform lookat) : base(lookat)
    {
        // Paths are fixed; a missing child makes Find return null, and the next call fails.
        Items = lookat.Find("Scene/Sun").GetComponentsInChildren<HYSR_Item>();
        GongCamera = lookat.Find("Scene/Camera").GetComponent<Camera>();
        HYSR_Gong = GongCamera.transform.Find("Gong").GetComponent<HYSR_Gong>();
        HYSR_ItemBoom = lookat.Find("Boom").GetComponent<HYSR_ItemBoom>();
        Scene0 = lookat.Find("Scene/Scene0").gameObject;
        Scene1 = lookat.Find("Scene/Scene1").gameObject;
        HYSR_Boy = lookat.Find("Scene/Boy").GetComponent<HYSR_Boy>();
        // Hides the boom effect until the first hit.
        HYSR_ItemBoom.Eixt();
        // Lets the gong call RemoveSun when its shot finishes.
        HYSR_Gong.HYSR_ItemManager = this;
        foreach (var item in Items)
        {
            // The cast yields null for any item that is not a HYSR_Item.
            SunData.Add(item as HYSR_Item);
        }

        RemainingSun = new List<HYSR_Item>(SunData);

        // Unsubscribed in OnDestroy; the handler reacts only to Type4 and Type5.
        GameManager.Instance.ButtonCallback += CallBack;
    }

    /// <summary>
    /// idnex is the angle divided by four, matched against each sun's Idnex. It does nothing when
    /// no remaining sun matches.
    /// </summary>
    public void RemoveSun(int idnex)
    {
        HYSR_Item sun = null;

        for (int i = 0; i < RemainingSun.Count; i++)
        {
            if (RemainingSun[i].Idnex == idnex)
            {
                sun = RemainingSun[i];
                // Removing inside the loop is fine because the loop breaks at once.
                RemainingSun.Remove(sun);         
                break;
            }
        }

        if (sun)
        {
            sun.ShowItem(false);
            HYSR_ItemBoom.ShowEffect(sun.transform.position);
            // Exactly one sun left sends Type2, which leads to the Type4 outcome. None left sends
            // Type3, which leads to Type5. Both disable the gong.
            if (RemainingSun.Count == 1)
            {
                GameManager.Instance.ButtonCallback(ButtonType.Type2Button);
                HYSR_Gong.Disable();
            }
            else if (RemainingSun.Count == 0)
            {
                GameManager.Instance.ButtonCallback(ButtonType.Type3Button);
                HYSR_Gong.Disable();
            }
        }
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        // Acts on isClick false; the raycast uses the gong camera, not the passed hit.
        if (!isClick)
        {
            Ray ray = GongCamera.ScreenPointToRay(Input.mousePosition);
            // Any collider under the pointer counts, not only the gong.
            if (Physics.Raycast(ray))
            {
                HYSR_Gong.OnClick();
                GameManager.Instance.HidHelper(HelperType.Touch);
            }
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        // Type1 turns +4 and every other type turns -4; the gong moves one step either way.
        var ange = buttonType == ButtonType.Type1Button ? 4 : -4;
        HYSR_Gong.Ange(ange);
    }

    public override void OnReSet()
    {
        // Clears the old list before replacing it with a full copy.
        RemainingSun.Clear();
        // A fresh copy keeps SunData intact while RemainingSun shrinks.
        RemainingSun = new List<HYSR_Item>(SunData);
        foreach (var item in RemainingSun)
        {
            item.ShowItem(true);
        }

        HYSR_Gong.OnReset();
        HYSR_Boy.OnReset();
        Scene0.SetActive(true);
        Scene1.SetActive(false);
        // Restarts the scene's opening music, the same one HYSR_ItemPlane plays at Start.
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_HYSRHot);
    }

    public override void OnDestroy()
    {
        if (GameManager.Instance)
        {
            GameManager.Instance.ButtonCallback -= CallBack;
        }
    }

    /// <summary>
    /// Type4 shows Scene1 with the Win music and a happy boy. Type5 shows Scene1 with the Lose
    /// music and the boy idle.
    /// </summary>
    private void CallBack(ButtonType buttonType)
    {
        if (buttonType == ButtonType.Type4Button)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.HYSR_HAHA);
            GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_HYSRWin);
            ShowCommonScene(true);
            HYSR_Boy.ChangeType(AnimatorType.Type1);
        }
        else if (buttonType == ButtonType.Type5Button)
        {
            GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_HYSRLose);
            ShowCommonScene(false);
            HYSR_Boy.ChangeType(AnimatorType.None);
        }
    }

    /// <summary>
    /// Scene0 and Scene1 are always shown opposite each other.
    /// </summary>
    private void ShowCommonScene(bool show)
    {
        Scene1.SetActive(show);
        Scene0.SetActive(!show);
    }
}
