/*
 * Runs a placement scene. A chosen button sets the texture of a marker item, and clicks move that
 * marker. Each CallbackObj event places a display object at a world position and textures it for
 * the current button. Display objects come from a pool under the key "ItemObj". OnReSet clears the
 * choice, hides every pooled object and sends CallbackBool(true), which ZhongGuoYingPlane uses to
 * re-enable its item buttons.
 */
using UnityEngine;

public class ZhongGuoYing_ItemManager : IteManager
{
    private ZhongGuoYing_Item ZhongGuoYing_Item;
    private GameObject itemPrefab;
    private PoolManager PoolManager = new PoolManager();
    private ButtonType CurButton;
    private Transform parent;
    private GameObject ClickItem;
    public ZhongGuoYing_ItemManager(Transform lookat) : base(lookat)
    {
        parent = lookat.Find("Item/Parent");
        ZhongGuoYing_Item = lookat.Find("Item/YZ").GetComponent<ZhongGuoYing_Item>();
        itemPrefab = lookat.Find("Item/Obj").gameObject;
        ClickItem= lookat.Find("Item/Scene").gameObject;
        // The template stays inactive so that only its clones appear in the scene; each clone is
        // activated right after Instantiate.
        itemPrefab.SetActive(false);
        // Subscribed here and removed in OnDestroy, so the manager must be destroyed through that
        // path to avoid a stale handler.
        GameManager.Instance.CallbackObj += CreateItemCallBack;
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        // None, as sent by the look button, keeps the previous CurButton and texture but hides the
        // Scene object.
        if (buttonType!=ButtonType.None)
        {
            CurButton = buttonType;
            ZhongGuoYing_Item.SetTexture(buttonType);
        }
        ClickItem.SetActive(buttonType!=ButtonType.None);
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            ZhongGuoYing_Item.MovePos(raycastHit.point);
        }
    }


    /// <summary>
    /// args[0] must be a Vector3 world position; the cast throws on anything else.
    /// </summary>
    void CreateItemCallBack(object[] args)
    {
        Vector3 worldPos = (Vector3)args[0];
        // The pool is checked first. If it returns nothing, a new clone is created under parent
        // and stored under the same key.
        GameObject tempItem = PoolManager.GetGameObject("ItemObj");
        if (tempItem == null)
        {
            tempItem = GameObject.Instantiate(itemPrefab, worldPos, Quaternion.identity, parent);
            tempItem.SetActive(true);
            PoolManager.AddGameObject("ItemObj", tempItem);
        }
        else
        {
            tempItem.transform.position = worldPos;
        }


        GameManager.Instance.PlaySound(SoundTypeEnum.ZhongGuoYing_Show);
        ZhongGuoYing_ShowItem showItem = tempItem.GetComponent<ZhongGuoYing_ShowItem>();
        showItem.Show(CurButton);

    }

    public override void OnReSet()
    {
        CurButton = ButtonType.None;
        ZhongGuoYing_Item.OnReset();
        ClickItem.SetActive(false);
        PoolManager.SetAllGameObjectActive(false);
        // Sends true to CallbackBool subscribers; ZhongGuoYingPlane passes it to SetAllItemButton.
        GameManager.Instance.CallbackBool(true);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        if (GameManager.Instance)
        {
            GameManager.Instance.CallbackObj -= CreateItemCallBack;
        }
    }

}
