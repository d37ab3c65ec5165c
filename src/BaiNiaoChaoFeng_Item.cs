/*
 * Shows one scene object; the Type3Button object repeats its sound and toggles its fire child.
 */
using UnityEngine;

/// <summary>
/// 百鸟朝凤  物体脚本
/// </summary>
public class BaiNiaoChaoFeng_Item : Item
{
    public GameObject Dahuo;
    public float SoundTime = 2f;
    public AudioSource AudioSource;

    private void OnEnable()
    {
        if (ButtonType == ButtonType.Type3Button)
        {
            // The sound starts at once and repeats every SoundTime seconds. The method is named by
            // string, so renaming playSound stops it.
            InvokeRepeating("playSound", 0, SoundTime);
        }
    }

    private void playSound()
    {
        AudioSource.Play();
    }

    protected override void OnShow(bool show)
    {
        if(!show)
        {
            CancelInvoke();
        }
    }

    public void ShowFire(ButtonType buttonType)
    {
        if (Dahuo)
        {
            Dahuo.SetActive(buttonType == ButtonType.Type3Button);
        }
    }
}
