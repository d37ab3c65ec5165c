/*
 * One link in a chain reaction: OnClick places a smoke effect, plays a sound, waits time seconds
 * and then triggers the neighbouring Index items through the manager. The argument tells which
 * side the call came from, so the wave only moves away from where it started.
 */
using System.Collections;
using UnityEngine;

public class FengHuoXiZhuhou_Item : Item
{
    public int Index;
    FengHuoXiZhuHou_ItemManager Manager;
    BoxCollider BoxCollider;

    /// <summary>
    /// Delay in seconds before the effect passes on to the neighbours.
    /// </summary>
    public float time = 2;

    protected override void Awake()
    {
        base.Awake();
        BoxCollider = GetComponent<BoxCollider>();
    }

    public void Init(FengHuoXiZhuHou_ItemManager iteManager)
    {
        Manager = iteManager;
    }

    public void OnClick(int index = 0)
    {
        StartCoroutine(Show(index));
    }

    /// <summary>
    /// upOrDown 0 spreads both ways; 1 blocks the upper side and 2 blocks the lower side. Example
    /// with five items: clicking Index 2 reaches 3 (sent 2, so it continues up) and 1 (sent 1, so
    /// it continues down), then 4 and 0, and then stops at the ends.
    /// </summary>
    IEnumerator Show(int upOrDown)
    {
        CreatEffect();
        GameManager.Instance.PlaySound(SoundTypeEnum.FengHuoXiZhuHou_Show, AudioType.UI);
        yield return new WaitForSeconds(time);
        int up = Index + 1;
        int down = Index - 1;
        if (upOrDown == 1)
            up = -1;
        else if (upOrDown == 2)
            down = -1;
        // The bound checks keep the walk inside 0..Max-1.
        if (up != -1 && up < Manager.Max)
        {
            var item = Manager.GetItem(up);
            item.OnClick(2);
        }

        if (down != -1 && down >= 0)
        {
            var item = Manager.GetItem(down);
            item.OnClick(1);
        }
    }

    void CreatEffect()
    {
        Manager.CreateEffect(transform);
    }

    public override void OnReset()
    {
        BoxCollider.enabled = true;
        StopAllCoroutines();
    }

    public void StartShow()
    {
        BoxCollider.enabled = false;
    }
}
