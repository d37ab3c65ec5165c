/*
 * Weighs the elephant against stones on the balance. The Type1Button item is the elephant, and all
 * other items are stones in hierarchy order. Each press updates the elephant or the stone count,
 * recomputes the target height and moves the balance. Once five stones are down, every press
 * raises GameManager.Callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class CaoChongChengXiang_ItemManager : IteManager
{
    private CaoChongChengXiang_Item[] items;

    private CaoChongChengXiang_Item Elephant;

    private int elephantWeight;

    private int StoneCount;

    private CaoChongChengXiang_Balance Balance;

    private List<CaoChongChengXiang_Item> Stone = new List<CaoChongChengXiang_Item>();

    /// <summary>
    /// True means the elephant is hidden and the next Type1 press will show it.
    /// </summary>
    private bool hasElephant = true;

    public CaoChongChengXiang_ItemManager(Transform lookat) : base(lookat)
    {
        items = lookat.GetComponentsInChildren<CaoChongChengXiang_Item>();
        Balance = lookat.GetComponentInChildren<CaoChongChengXiang_Balance>();
        foreach (CaoChongChengXiang_Item item in items)
        {
            if (item.ButtonType == ButtonType.Type1Button)
            {
                Elephant = item;
            }
            else
            {
                Stone.Add(item);
            }
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        float y = 0;
        switch (buttonType)
        {
            case ButtonType.Type1Button:
                // Each press toggles the elephant; when it is on, elephantWeight is 4 and raises
                // the target by 20.
                Elephant.ShowItem(hasElephant);
                //加上一个大象片
                hasElephant = !hasElephant;
                elephantWeight = hasElephant ? 0 : 4;
                break;
            case ButtonType.Type2Button:
                // The count stops at 5, so later presses show the fifth stone again; Stone needs
                // at least five entries.
                if (StoneCount < 5)
                {
                    StoneCount++;
                }
                Stone[StoneCount-1].ShowItem(true);
                //加上一个石子片
                break;
        }
        //没放石子的时候，并且有大象
        if (StoneCount == 0 && hasElephant)
        {
            elephantWeight = 0;
        }
        // Height is 5 per elephant weight unit minus 5 per stone: elephant plus 3 stones gives 20
        // - 15 = 5, elephant plus 5 stones gives 0, and stones alone give a negative height.
        y = elephantWeight * 5 - StoneCount * 5;
        //天平移动的距离
        Balance.AddStone(y);

        if (StoneCount >= 5)
        {
            //放够5个 打开二维界面
            GameManager.Instance.Callback();
        }

    }


    public override void OnReSet()
    {        
        hasElephant = true;
        elephantWeight = 0;
        StoneCount = 0;
        Balance.AddStone(0);
        foreach (Item item in Items)
        {
            item.ShowItem(false);
        }
    }
}
