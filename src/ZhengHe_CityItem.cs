/*
 * UI slot icon backed by an Image. InitSprite fills it with a sprite at full opacity or, given
 * null, empties it and makes it transparent; NotItem reports the empty case. Move tweens it to a
 * world position over one second with DOTween, and GetSound maps the current sprite's name to its
 * SoundTypeEnum.
 */
using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;

public class ZhengHe_CityItem : MonoBehaviour
{
    public bool NotItem
    {
        get
        {
            return Image.sprite == null;
        }
    }

    private Image Image;

    /// <summary>
    /// White tint whose alpha alone is switched, 0 when empty and 1 when filled.
    /// </summary>
    private Color Color;

    private void Awake()
    {
        Color = Color.white;
        Image = GetComponent<Image>();
    }

    public void InitSprite(Sprite sprite)
    {
        if(sprite==null)
        {
            Image.sprite = null;
            // Alpha 0 hides the Image without deactivating the object, so it can still be moved
            // and refilled.
            Color.a = 0;
            Image.color = Color;
            return;
        }
        Color.a = 1;
        Image.color = Color;
        Image.sprite = sprite;
    }

    public void Move(Vector3 pos)
    {
        transform.DOMove(pos, 1f);
    }

    public SoundTypeEnum GetSound()
    {
        SoundTypeEnum soundType = SoundTypeEnum.None;

        // Needs a sprite, since sprite.name is read directly. Names are matched exactly, and any
        // other name returns None.
        switch (Image.sprite.name)
        {
            case "图标_乌木":
                soundType = SoundTypeEnum.ZhengHe_WuMu;
                break;
            case "图标_乳香":
                soundType = SoundTypeEnum.ZhengHe_RuXiang;
                break;
            case "图标_咖啡":
                soundType = SoundTypeEnum.ZhengHe_KaFei;
                break;
            case "图标_大象":
                soundType = SoundTypeEnum.ZhengHe_DaXiang;
                break;
            case "图标_奇楠":
                soundType = SoundTypeEnum.ZhengHe_QiNan;
                break;
            case "图标_宝石":
                soundType = SoundTypeEnum.ZhengHe_BaoShi;
                break;
            case "图标_核桃":
                soundType = SoundTypeEnum.ZhengHe_HeTao;
                break;
            case "图标_椰子":
                soundType = SoundTypeEnum.ZhengHe_YeZi;
                break;
            case "图标_珊瑚":
                soundType = SoundTypeEnum.ZhengHe_ShanHu;
                break;
            case "图标_珍珠":
                soundType = SoundTypeEnum.ZhengHe_ZhenZhu;
                break;
            case "图标_皮革":
                soundType = SoundTypeEnum.ZhengHe_PiGe;
                break;
            case "图标_石榴":
                soundType = SoundTypeEnum.ZhengHe_ShiLiu;
                break;
            case "图标_菠萝蜜":
                soundType = SoundTypeEnum.ZhengHe_BoLuoMi;
                break;
            case "图标_葡萄":
                soundType = SoundTypeEnum.ZhengHe_PuTao;
                break;
            default:
               
                break;
        }

        return soundType;

    }

}
