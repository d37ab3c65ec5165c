/*
 * Routes button types for the boat race. Type values below 3 pick a scene: each scene shows when
 * its itemType matches, the boats show only for Type2Button, and Type2Button also resets the
 * backgrounds. Values of 3 and above end the race, speed up the backgrounds and give each boat its
 * result.
 */
using UnityEngine;

public class SaiLongZhou_ItemManager : IteManager
{
    SaiLongZhou_ShowItem[] Scenes;
    SaiLongZhou_Item[] chuan;
    SaiLongZhou_BackGround[] SaiLongZhou_BackGround;
    public SaiLongZhou_ItemManager(Transform lookat) : base(lookat)
    {
        Scenes = GetComponent<SaiLongZhou_ShowItem>(lookat.Find("Scene"));
        chuan = GetComponent<SaiLongZhou_Item>(lookat.Find("Scene/MacthScene/Chuan"));
        SaiLongZhou_BackGround = GetComponent<SaiLongZhou_BackGround>(lookat.Find("Scene/MacthScene/Camera"));
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        if ((int)buttonType >= 3)
        {
            // win is the player's result: the player's boat (Type2Button) gets it, every other boat
            // the opposite.
            var win = buttonType == ButtonType.Type3Button;
            for (int i = 0; i < SaiLongZhou_BackGround.Length; i++)
            {
                SaiLongZhou_BackGround[i].GameOver();
            }
            for (int i = 0; i < chuan.Length; i++)
            {
                chuan[i].GameOver(chuan[i].ButtonType == ButtonType.Type2Button ? win : !win);
            }
        }
        else
        {
            for (int i = 0; i < Scenes.Length; i++)
            {
                // Both sides are compared as integers.
                Scenes[i].Show((int)buttonType == (int)Scenes[i].itemType);
            }
            for (int i = 0; i < chuan.Length; i++)
            {
                chuan[i].ShowItem(buttonType == ButtonType.Type2Button);
            }
            if (buttonType == ButtonType.Type2Button)
            {
                for (int i = 0; i < SaiLongZhou_BackGround.Length; i++)
                {
                    SaiLongZhou_BackGround[i].OnReset();
                }
            }
        }

    }
}
