/*
 * Gathers one HuangXiangWenXi_People from each direct child of Scene/People, plus the desk item.
 * Each button type is passed to every person, and the desk is shown only for Type1. Reset resets
 * every person and shows the desk again.
 */
using UnityEngine;
using DG.Tweening;

public class HuangXiangWenXi_ItemManager : IteManager
{
    private HuangXiangWenXi_People[] People;

    private HuangXiangWenXi_Item Desk;

    public HuangXiangWenXi_ItemManager(Transform lookat) : base(lookat)
    {
        Desk = lookat.Find("Scene/Item/Desk").GetComponent<HuangXiangWenXi_Item>();
        Transform peopleRoot = lookat.Find("Scene/People");
        int count = peopleRoot.childCount;
        People = new HuangXiangWenXi_People[count];
        for (int i = 0; i < count; i++)
        {
            // Logs each child as it is collected.
            Debug.Log(peopleRoot.GetChild(i));
            // A child without the component leaves a null entry, which later loops then call into.
            People[i] = peopleRoot.GetChild(i).GetComponent<HuangXiangWenXi_People>();
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        for (int i = 0; i < People.Length; i++)
        {
            People[i].ChangeType(buttonType);
        }
        // Any type but Type1 hides the desk, including None.
        Desk.ShowItem(buttonType == ButtonType.Type1Button);
    }

    public override void OnReSet()
    {
        for (int i = 0; i < People.Length; i++)
        {
            People[i].OnReset();
        }
        // Shows the desk to match the Type1 view instead of hiding it as None would.
        Desk.ShowItem(true);
    }
}
