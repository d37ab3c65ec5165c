/*
 * Shows the item whenever GameManager's Callback is invoked. It subscribes on start and
 * unsubscribes on destroy, so the delegate keeps no reference to a destroyed item.
 */
using UnityEngine;

public class ShuiMoXiaHe_Item : Item
{
    // Start is called before the first frame update
    void Start()
    {
        if (GameManager.Instance)
        {
            GameManager.Instance.Callback += Show;
        }
        show = true;
    }

    void Show()
    {
        ShowItem();
    }

    void OnDestroy()
    {
        if (GameManager.Instance)
        {
            GameManager.Instance.Callback -= Show;
        }
    }
}
