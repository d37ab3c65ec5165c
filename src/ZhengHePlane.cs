/*
 * Runs the trade screen for the voyage. When the ship reaches a port, two inventory panels slide
 * in and the player's items and that port's items are dealt into grid slots one by one. InitTipPos
 * builds one tip marker per target one frame later. ShowItemPlane fades the tip for the reached
 * port, fills the port slots with sprites, slides both panels to x 0, and starts Deal. Deal clears
 * earlier copies and animates new ones into LeftGrid and RightGrid, then EndDeal plays the coin
 * effect and sets the ship's CanMove back to true. OnResetButton undoes this, and the lists Items
 * and MyItemGo plus RightGrid occupancy are the state the two share.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZhengHePlane : ItemTooltipPlane
{
    /// <summary>
    /// Stored on the first ShowItemPlane call and kept after that. EndDeal uses it to let the ship
    /// sail again.
    /// </summary>
    private ZhengHeXiaXiYang_Ship zhengHeXiaXiYang_Ship;
    private ZhengHe_ItemTip[] Tips;
    /// <summary>
    /// 目标提示按钮
    /// </summary>
    public GameObject TipPrefab;

    private Transform TipParent;

    /// <summary>
    /// Sprite cache keyed by item path. It is filled by GetSprite, and only with sprites that
    /// loaded.
    /// </summary>
    private Dictionary<string, Sprite> ItemSprite = new Dictionary<string, Sprite>();

    private Transform LeftItemPlane;
    private Transform RightItemPlane;
    private ZhengHe_CityItem[] OtherCityItem;
    private ZhengHe_CityItem[] LeftMyItem;
    private ZhengHe_CityItem[] RightMyItem;
    /// <summary>
    /// Copies of port items now sitting in right-hand grids. OnResetButton destroys them.
    /// </summary>
    private List<GameObject> Items = new List<GameObject>();
    /// <summary>
    /// Copies of the player's own items dealt into the left panel. Deal destroys them before each
    /// new deal.
    /// </summary>
    private List<GameObject> MyItemGo = new List<GameObject>(3);

    private ZhengHe_Gird[] RightGrid;
    private ZhengHe_Gird[] LeftGrid;
    /// <summary>
    /// 特效
    /// </summary>
    public Image EffectImage;
    public Sprite[] EffectSprite;
    protected override void Awake()
    {
        base.Awake();
        TipParent = transform.Find("Tips");

        LeftItemPlane = transform.Find("Inverntery/Left");
        RightItemPlane = transform.Find("Inverntery/Right");

        // The port's items and the left slots both sit under the left panel, at Item/CityItem and
        // Item/MyItem.
        OtherCityItem = LeftItemPlane.Find("Item/CityItem").GetComponentsInChildren<ZhengHe_CityItem>();
        LeftGrid = LeftItemPlane.Find("Item/MyItem").GetComponentsInChildren<ZhengHe_Gird>();

        RightMyItem = RightItemPlane.Find("Item/MyItem").GetComponentsInChildren<ZhengHe_CityItem>();
        // Right grids are gathered from the whole right panel. Deal fills them with port items,
        // using FindNullGrid.
        RightGrid = RightItemPlane.GetComponentsInChildren<ZhengHe_Gird>();
    }
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_ZhengHeXiaXiYang, true,0.65f);
    }
    public void InitTipPos(ZhengHeXiaXiYang_Target[] target)
    {
        StartCoroutine(SetTip(target));
    }

    /// <summary>
    /// Yielding a plain number just waits one frame before the markers are built. The tip array
    /// then has one entry per target, in target order.
    /// </summary>
    IEnumerator SetTip(ZhengHeXiaXiYang_Target[] target)
    {
        yield return 2;
        Tips = new ZhengHe_ItemTip[target.Length];

        for (int i = 0; i < target.Length; i++)
        {
            GameObject go = Instantiate(TipPrefab, TipParent);
            ZhengHe_ItemTip tip = go.GetComponent<ZhengHe_ItemTip>();
            tip.ButtonType = target[i].ButtonType;
            // Each marker takes the target's position and name, and its ButtonType, so
            // ShowItemPlane can match it to the reached port.
            tip.InitTarget(target[i].TargetPos, target[i].TargetName);
            Tips[i] = tip;
        }
    }

    public void ShowItemPlane(ZhengHeXiaXiYang_Ship ship)
    {
        if (zhengHeXiaXiYang_Ship == null)
        {
            this.zhengHeXiaXiYang_Ship = ship;
        }
        ZhengHeXiaXiYang_Target target = ship.Target;
        // Targets with None have no marker of their own, so no tip is faded for them.
        if (target.ButtonType != ButtonType.None)
        {
            foreach (var tip in Tips)
            {
                if (target.ButtonType == tip.ButtonType)
                {
                    // Fades out only the first marker whose ButtonType matches. This assumes Tips
                    // has already been built by SetTip.
                    tip.PlayAlpha(false);
                    break;
                }
            }
        }
        SetImageLeftCityItemImage(target);
        // Both panels tween to local x 0 over one second. HidPlene moves them back out.
        LeftItemPlane.DOLocalMoveX(0, 1);
        RightItemPlane.DOLocalMoveX(0, 1);

        StartCoroutine(Deal());
    }

    /// <summary>
    /// Slides the panels off screen to x -960 and 960 over one second. The ship manager calls this
    /// on every scene press, and OnResetButton calls it too.
    /// </summary>
    public void HidPlene()
    {
        LeftItemPlane.DOLocalMoveX(-960, 1);
        RightItemPlane.DOLocalMoveX(960, 1);
    }

    /// <summary>
    /// Deals the items in timed order. With n own items and m non-empty port items, it takes about
    /// 1 + 0.3n + 1 + m seconds. For example, 3 and 2 give about 4.9 seconds, and the ship stays
    /// unable to move until EndDeal.
    /// </summary>
    IEnumerator Deal()
    {
        for (int i = 0; i < MyItemGo.Count; i++)
        {
            Destroy(MyItemGo[i]);
        }
        MyItemGo.Clear();
        yield return new WaitForSeconds(1f);

        // Each own item on the right is copied and moved to LeftGrid at the same index, so
        // LeftGrid needs at least as many entries as RightMyItem.
        for (int i = 0; i < RightMyItem.Length; i++)
        {
            GameObject myitemgo = Instantiate(RightMyItem[i].gameObject);
            myitemgo.transform.position = RightMyItem[i].transform.position;
            ZhengHe_CityItem myitem = myitemgo.GetComponent<ZhengHe_CityItem>();
            myitem.Move(LeftGrid[i].Pos);
            MyItemGo.Add(myitemgo);
            // The copy is made at the root and then reparented, so its scale is reset to one
            // afterwards.
            myitemgo.transform.SetParent(LeftGrid[i].transform.parent);
            myitemgo.transform.localScale = Vector3.one;
            yield return new WaitForSeconds(0.3f);
        }

        yield return new WaitForSeconds(1f);

        for (int i = 0; i < OtherCityItem.Length; i++)
        {
            // Port slots left without a sprite are flagged NotItem and get no copy.
            if (OtherCityItem[i].NotItem)
            {
                continue;
            }
            // The copy first sits under its source slot. After half a second it is moved under the
            // grid's parent.
            GameObject otheritemgo = Instantiate(OtherCityItem[i].gameObject, OtherCityItem[i].transform);
            otheritemgo.transform.localScale = Vector3.one;
            otheritemgo.transform.position = OtherCityItem[i].transform.position;
            ZhengHe_CityItem otheritem = otheritemgo.GetComponent<ZhengHe_CityItem>();

            int index = FindNullGrid();

            Items.Add(otheritemgo);

            otheritem.Move(RightGrid[index].Pos);
            PlaySound(otheritem.GetSound());
            // The grid is marked as taken straight away, before the move finishes, so the next
            // FindNullGrid call skips it.
            RightGrid[index].ZhengHe_CityItem = otheritem;
            yield return new WaitForSeconds(0.5f);
            otheritem.transform.SetParent(RightGrid[index].transform.parent);
            otheritemgo.transform.localScale = Vector3.one;
            yield return new WaitForSeconds(0.5f);
        }
        EndDeal();
    }

    private void EndDeal()
    {
        PlayEffect();
        // The ship reference may still be unset if ShowItemPlane was never called with one.
        if (zhengHeXiaXiYang_Ship)
        {
            zhengHeXiaXiYang_Ship.CanMove = true;
        }
    }

    /// <summary>
    /// Returns the index of the first right grid with no item, or -1 when every grid is taken. For
    /// example, if grids 0 and 1 are taken and grid 2 is empty, it returns 2.
    /// </summary>
    private int FindNullGrid()
    {
        int index = -1;
        for (int i = 0; i < RightGrid.Length; i++)
        {
            if (RightGrid[i].ZhengHe_CityItem == null)
            {
                index = i;
                break;
            }
        }
        return index;
    }
    /// <summary>
    /// 设置图标上左面的图片
    /// </summary>
    private void SetImageLeftCityItemImage(ZhengHeXiaXiYang_Target city)
    {
        // Every port slot is given a sprite. Slots past the end of the target's ItemUIPath get
        // null.
        for (int i = 0; i < OtherCityItem.Length; i++)
        {
            Sprite sprite = null;
            if (i < city.ItemUIPath.Length)
            {
                sprite = GetSprite(city.ItemUIPath[i]);
            }
            OtherCityItem[i].InitSprite(sprite);
        }
    }

    /// <summary>
    /// 获取图片
    /// </summary>
    private Sprite GetSprite(string path)
    {
        Sprite sprite = null;
        // A cached path returns the same Sprite object every time after the first successful load.
        if (ItemSprite.ContainsKey(path))
        {
            return ItemSprite[path];
        }
        // First tries Resources at Texture/path. If found, it uses an instantiated copy rather
        // than the loaded asset itself.
        Sprite loaded = Resources.Load<Sprite>("Texture/" + path);
        if (loaded)
        {
            sprite = Instantiate(loaded);
        }
        if (sprite == null)
        {
            // Falls back to ResourcesManager with path plus .png. For example, "Silk" tries
            // Resources "Texture/Silk" and then "Silk.png".
            Texture2D tex = ResourcesManager.LoadItem<Texture2D>(path + ".png",false);
            if (tex == null)
            {
                Debug.LogError("图片未找到" + path);
            }
            else
            {
                //成功的话,让Texture图片在UI展示出来
                sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
        }
       // Only sprites that loaded are cached, so a missing path is looked up again, and logged
       // again, on each call.
       if (sprite&&!ItemSprite.ContainsKey(path))
        {
            sprite.name = path;
            ItemSprite.Add(path, sprite);
        }
        return sprite;
    }

    void PlaySound(SoundTypeEnum soundTypeEnum)
    {
        GameManager.Instance.PlaySound(soundTypeEnum,AudioType.UI);
    }

    void PlayEffect()
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.ZhengHe_Coin, AudioType.UI);
        StartCoroutine(Effect());
    }

    /// <summary>
    /// Shows the effect frames 0.05 seconds apart, then hides the image again.
    /// </summary>
    IEnumerator Effect()
    {
        EffectImage.enabled = true;
        for (int i = 0; i < EffectSprite.Length-1; i++)
        {
            EffectImage.sprite = EffectSprite[i];
            yield return new WaitForSeconds(0.05f);
        }
        EffectImage.enabled = false;
    }

    protected override void OnResetButton()
    {
        // The chosen button is cleared before the busy check, so it is cleared even when the reset
        // is refused.
        ChooseButton =null;
        // Reset is refused while the ship is sailing or a deal is running, which is when CanMove
        // is false.
        if (zhengHeXiaXiYang_Ship != null&&!zhengHeXiaXiYang_Ship.CanMove)
        {
            return;
        }
        UIManager.ShowEffectPlane(EffectType.Strong);
        // Tips is still null until SetTip has run.
        if (Tips!=null)
        {
            foreach (var tip in Tips)
            {
                tip.PlayAlpha(true);
            }
        }
        
        // Frees every right grid so the next deal fills them again from index 0.
        foreach (var grid in RightGrid)
        {
            grid.ZhengHe_CityItem = null;
        }

        foreach (var item in MyItemGo)
        {
            Destroy(item);
        }
        MyItemGo.Clear();
        foreach (var item in Items)
        {
            Destroy(item);
        }
        Items.Clear();
        HidPlene();
    }
}
