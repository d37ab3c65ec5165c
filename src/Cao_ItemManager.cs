/*
 * Lets clicks plant grass and a button drop the stone. Each click on a surface moves a pooled
 * Grass object to the hit point and plays a grow sound. The button and reset both hide all pooled
 * grass; the button shows the stone and reset hides it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cao_ItemManager : IteManager
{

    private Item Stone;
    private PoolManager PoolManager;
    private Transform GrassParent;
    public Cao_ItemManager(Transform lookat) : base(lookat)
    {
        Stone = lookat.Find("Stone").GetComponent<Cao_Item>();
        Stone.ShowItem(false);
        PoolManager = new PoolManager();
        // A new scene-root object per manager keeps the created grass grouped.
        GrassParent = new GameObject("Grass").transform;
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        Stone.ShowItem(true);
        HidGrass();
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            GameObject grass = PoolManager.GetGameObject("Grass");
            // A fresh Grass is loaded and registered only when the pool returns null.
            if (grass == null)
            {
                grass = ResourcesManager.CreateGameObject("Grass");
                PoolManager.AddGameObject("Grass", grass);
                grass.transform.SetParent(GrassParent);
            }

            GameManager.Instance.PlaySound(SoundTypeEnum.Cao_Grow, AudioType.UI, false, 1);
            grass.transform.position = raycastHit.point;
        }
    }

    private void HidGrass()
    {
        List<GameObject> grassList = PoolManager.GetGameObjectList("Grass");
        if (grassList == null)
            return;
        foreach (GameObject grass in grassList)
        {
            grass.SetActive(false);
        }
    }

    public override void OnReSet()
    {
        Stone.ShowItem(false);
        HidGrass();
    }

}
