/*
 * A clickable scene pickup. Init hands the manager on to its child flyer. A click disables the
 * collider so the item can't be picked twice, and launches the flyer from the item's position plus
 * OffSize toward the bag point. Reset re-enables the collider and hides the flyer.
 */
using UnityEngine;

public class SQDZCY_Item : Item {

    private BoxCollider BoxCollider;
    public Vector3 OffSize;
    public SQDZCY_ItemGo ItemGO;
    private ShenQiDeZhongCaoYao_ItemManager ItemManager;

    protected override void Awake()
    {
        ItemGO.gameObject.SetActive(false);
        BoxCollider = GetComponent<BoxCollider>();
    }

    public void Init(ShenQiDeZhongCaoYao_ItemManager itemManager)
    {
        ItemManager = itemManager;
        ItemGO.Init(ItemManager);
    }

    public override void OnReset()
    {
        BoxCollider.enabled = true;
        ItemGO.OnReset();
    }

    public void OnClick(Vector3 bagPos)
    {
        BoxCollider.enabled = false;
        ItemGO.StartMove(transform.position + OffSize, bagPos);
    }
}
