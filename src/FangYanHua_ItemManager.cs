/*
 * Supplies pooled items and effects by resource path, and turns each click into a launch through
 * the controller. The constructor starts the controller before creating the ItemPool parent; this
 * works because the first launch waits one second.
 */
using UnityEngine;

public class FangYanHua_ItemManager : IteManager
{
    private FangYanHua_Controller controller;
    private Transform Parent;

    private PoolManager Pool = new PoolManager();

    public FangYanHua_ItemManager(Transform lookat) : base(lookat)
    {
        controller = lookat.Find("Item").GetComponent<FangYanHua_Controller>();
        controller.StartGame(this);
        Parent = new GameObject("ItemPool").transform;
        Parent.SetParent(controller.transform);
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        controller.CreateGameobjct(this, Input.mousePosition);
    }

    public Vector3 GetWorld(Vector3 touchPos)
    {
        return GameManager.Instance.d3Camera.ScreenToWorldPoint(touchPos);
    }

    public GameObject GetItem(string path)
    {
        // Only a newly created object is added to the pool and parented under ItemPool; a pooled
        // one keeps its place. If the resource cannot be created, null is returned and neither the
        // pool nor the parent is touched.
        GameObject go = Pool.GetGameObject(path);
        if (go == null)
        {
            go = ResourcesManager.CreateGameObject(path);
            if (go)
            {
                Pool.AddGameObject(path,go);
                go.transform.SetParent(Parent);
            }
        }
        return go;
    }

    public void CreateEffect(string path, Vector3 pos)
    {
        GameObject go = GetItem(path);
        go.transform.position = pos;
    }
}
