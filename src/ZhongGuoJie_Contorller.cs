/*
 * Shows one group of child items at a time. It collects every zhongGuoJie_Item below it and shows
 * only those whose ButtonType matches the chosen button. Start and OnReset show the None items.
 */
using UnityEngine;

public class ZhongGuoJie_Contorller : MonoBehaviour
{
    public zhongGuoJie_Item[] items;

    private void Awake()
    {
        items = GetComponentsInChildren<zhongGuoJie_Item>();
    }

    private void Start()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].ShowItem(items[i].ButtonType == ButtonType.None);
        }
    }

    /// <summary>
    /// Items whose ButtonType matches are shown and all the others in this group are hidden.
    /// </summary>
    public void OnClick(ButtonType buttonType)
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].ShowItem(items[i].ButtonType == buttonType);
        }
    }

    public void OnReset()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].ShowItem(items[i].ButtonType == ButtonType.None);
        }
    }
}
