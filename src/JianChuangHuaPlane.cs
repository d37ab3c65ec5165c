/*
 * The sound button plays this scene's song, and the reset button calls OnReset on each item button
 * in turn.
 */
using UnityEngine;

public class JianChuangHuaPlane : ItemTooltipPlane
{
    protected override void OnSoundButton()
    {
        PlaySong(SoundTypeEnum.JianChuangHua_Song);
    }

    protected override void OnResetButton()
    {
        for (int i = 0; i < ItemButton.Length; i++)
        {
            ItemButton[i].OnReset();
        }
    }
}
