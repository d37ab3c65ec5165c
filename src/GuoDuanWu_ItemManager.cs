/*
 * Runs the making flow. A button click shows the Sweet or Salty set, remembers the choice and
 * plays its narration. Each click on an ingredient plays that ingredient's sound, and clicks are
 * ignored while any sound plays or after four ingredients. The fourth click hands both sets and
 * the choice to GuoDuanWu_Make. Reset hides everything, clears the count and the choice, and
 * resets the maker.
 */
using UnityEngine.UI;
using UnityEngine;

public class GuoDuanWu_ItemManager : IteManager
{
    GuoDuanWu_Item[] items;
    GuoDuanWu_Make Make;
    int ClickCount;
    ButtonType makeType;
    AudioSource AudioSource;
    public GuoDuanWu_ItemManager(Transform lookat) : base(lookat)
    {
        // Index 0 is the Sweet set and index 1 the Salty set; OnButtonClick matches them by
        // ButtonType, not by position.
        items = new GuoDuanWu_Item[2];
        items[0] = lookat.Find("ZongZi/Sweet").GetComponent<GuoDuanWu_Item>();
        items[1] = lookat.Find("ZongZi/Salty").GetComponent<GuoDuanWu_Item>();
        Make = lookat.Find("ZongZi/MakeItem").GetComponent<GuoDuanWu_Make>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].Show(buttonType == items[i].ButtonType);
        }
        makeType = buttonType;
        // Type1Button picks the sweet narration; any other type picks the salty one.
        AudioSource = GameManager.Instance.PlaySound(makeType == ButtonType.Type1Button ? SoundTypeEnum.GuoDuanWu_Sweet : SoundTypeEnum.GuoDuanWu_Salty);
        GameManager.Instance.ShowHelper(HelperType.Touch,true);
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        // Example: after four ingredient clicks ClickCount is 4, so every later click returns here
        // until OnReSet sets it back to 0.
        if (ClickCount >= 4 || (AudioSource!=null &&AudioSource.isPlaying))
        {
            return;
        }
        if (isClick)
        {
            var item = raycastHit.transform.GetComponent<GuoDuanWu_ClickItem>();
            if (item)
            {
                // Keeping the ingredient's AudioSource blocks the next click until its sound ends.
                AudioSource = item.OnClick();
                ClickCount++;
                if (ClickCount >= 4)
                {
                    Make.Make(items, makeType);
                }
            }
        }
    }

    public override void OnReSet()
    {
        GameManager.Instance.ShowHelper(HelperType.Touch,false);
        if (items != null && items.Length > 0)
        {
            for (int i = 0; i < items.Length; i++)
            {
                items[i].OnReset();
            }
        }
        makeType = ButtonType.None;
        ClickCount = 0;
        Make.OnReset();
    }

}
