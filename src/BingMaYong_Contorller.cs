/*
 * Links child items in order into a chain, where each item's NextType is the one after it and the
 * last item has none. ChangeType shows TypeObj[0] for Type1Button and TypeObj[1] for any other
 * type. For other types it also shows only the items whose ButtonType is Type1Button. Click
 * replaces the clicked item with its next one.
 */
using UnityEngine;

public class BingMaYong_Contorller : MonoBehaviour {


    public GameObject[] TypeObj;

    private BingMaYong_Item[] Items;

	void Awake () {
        Items = transform.Find(string.Empty).GetComponentsInChildren<BingMaYong_Item>();
        for (int i = 0; i < Items.Length; i++)
        {
            if (i + 1 < Items.Length)
            {
                Items[i].InitNextType(Items[i + 1]);
            }
            
        }
	}

    public void ChangeType(ButtonType buttonType)
    {
        bool first = buttonType== ButtonType.Type1Button;
         
        TypeObj[0].SetActive(first);
        TypeObj[1].SetActive(!first);

        if (!first)
        {
            for (int i = 0; i < Items.Length; i++)
            {
                Items[i].ShowItem(Items[i].ButtonType == ButtonType.Type1Button);
            }
        }
    }

    /// <summary>
    /// The last item in the chain has no NextType, so clicking it changes nothing.
    /// </summary>
    public void Click(BingMaYong_Item clickItem)
    {
        if (clickItem.NextType)
        {
            clickItem.ShowItem(false);
            clickItem.NextType.ShowItem(true); 
        }

      
    }
}
