/*
 * Places a pooled copy of the selected prefab at each tapped point. Buttons switch the prefab name
 * among three choices. A tap takes a free instance from the pool, or creates and registers a new
 * one. Reset hides every pooled instance and returns to the first choice. All instances are
 * parented under an Items object created below the look-at root.
 */
using UnityEngine;

public class JianChuangHua_ItemManager : IteManager
{
    PoolManager Pool = new PoolManager();

    private string prefaName;
    private Transform parent;

    public JianChuangHua_ItemManager(Transform lookat) : base(lookat)
    {
        prefaName = "MeiHua";
        parent = new GameObject("Items").transform;
        parent.SetParent(lookat);
        // Set after parenting, so the container sits at the world origin with no rotation and unit
        // local scale.
        parent.transform.rotation = Quaternion.identity;
        parent.transform.position = Vector3.zero;
        parent.localScale = Vector3.one;
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        switch (buttonType)
        {
            case ButtonType.Type1Button:
                prefaName = "MeiHua";
                break;
            case ButtonType.Type2Button:
                prefaName = "XueHua";
                break;
            case ButtonType.Type3Button:
                prefaName = "Yu";
                break;
            // Other button types keep the current prefab name.
            default:
                break;
        }
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            GameObject go = Pool.GetGameObject(prefaName);
            // Creates a new instance when the pool has none free, and registers it in the pool so
            // reset can hide it and later taps can reuse it.
            if (go == null)
            {
                go = ResourcesManager.CreateGameObject(prefaName);
                Pool.AddGameObject(prefaName, go);
            }
            // Position is set before parenting; SetParent keeps world position by default, so the
            // object stays on the tapped point.
            go.transform.position = raycastHit.point;
            go.transform.SetParent(parent);
            GameManager.Instance.PlaySound(SoundTypeEnum.JianChuangHua_Show);
        }
    }

    public override void OnReSet()
    {
        // Returns to the first choice, matching the Type1 button that the item button reselects on
        // reset.
        prefaName = "MeiHua";
        Pool.SetAllGameObjectActive(false);
    }
}
