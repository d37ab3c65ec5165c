/*
 * A draggable tool that records its start position; OnReset brings it back shown with its box copy
 * hidden, and InTheBox plays the sound for its ButtonType, shows the box copy and hides itself.
 */
using UnityEngine;
public class XiaozhongYi_Item : Item
{
    public GameObject BoxItem;
    Vector3 startPos;
    public ItemType ItemType;

    protected override void Awake()
    {
        base.Awake();
        // Captured in Awake, before any drag can move it, and used by every OnReset.
        startPos = transform.position;
        BoxItem.SetActive(false);
    }

    public void Move(Vector3 Pos)
    {
        transform.position = Pos;
    }

    public override void OnReset()
    {
        gameObject.SetActive(true);
        BoxItem.SetActive(false);
        transform.position = startPos;
    }

    public void InTheBox()
    {
        // Types without a case below keep None, which is still passed to PlaySound.
        SoundTypeEnum soundTypeEnum = SoundTypeEnum.None;
        switch (ButtonType)
        {
            case ButtonType.Type1Button:
                soundTypeEnum = SoundTypeEnum.XiaoZhongYi_ShouShuDao;
                break;
            case ButtonType.Type2Button:
                soundTypeEnum = SoundTypeEnum.XiaoZhongYi_TingZhengQi;
                break;
            case ButtonType.Type3Button:
                soundTypeEnum = SoundTypeEnum.XiaoZhongYi_YaoPian;
                break;
            case ButtonType.Type4Button:
                soundTypeEnum = SoundTypeEnum.XiaoZhongYi_Zhengtong;
                break;
            case ButtonType.Type5Button:
                soundTypeEnum = SoundTypeEnum.XiaoZhongYi_HuoGuan;
                break;
            case ButtonType.Type6Button:
                soundTypeEnum = SoundTypeEnum.XiaoZhongYi_MaiZhen;
                break;
            case ButtonType.Type7Button:
                soundTypeEnum = SoundTypeEnum.XiaoZhongYi_CaoYao;
                break;
            case ButtonType.Type8Button:
                soundTypeEnum = SoundTypeEnum.XiaoZhongYi_ZhenJiuZhen;
                break;
            default:
                break;
        }
        GameManager.Instance.PlaySound(soundTypeEnum, AudioType.Song, false);
        BoxItem.SetActive(true);
        // Deactivating last leaves the box copy visible in place of the tool until the next
        // OnReset.
        gameObject.SetActive(false);
    }
}
