/*
 * Moves one tool along the sown items in click order. At each item it plays its animation and
 * sound. After GrowTime it advances that item's stage and sends the circle colour. It then returns
 * to its start and enables the next button. The Type3Button mover also starts a ten-second wait
 * that grows every item to the Type4 stage before enabling Type5Button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 工具 根据轨迹 播种的物体
/// </summary>
public class BaMiaoZhuZhang_TooMove : MonoBehaviour
{
    public ButtonType ButtonType;
    public Vector3 offsize;
    public float MoveSpeed;

    private Vector3 startPos;
    
    private Animator Animator;

    public float MoveEndWaitTime = 2f;

    private List<BaMiaoZhuZhang_Item> items;

    public float GrowTime = 2f;

    private void Awake()
    {
        // The position at Awake is the home point for both the return trip and reset.
        startPos = transform.position;
        Animator = GetComponentInChildren<Animator>();
    }

    public void MovePath(List<BaMiaoZhuZhang_Item> items)
    {
        this.items = items;
        StartCoroutine(Move(items));
    }

    /// <summary>
    /// 对轨迹进行移动
    /// </summary>
    /// <param name="items"></param>
    /// <returns></returns>
    private IEnumerator Move(List<BaMiaoZhuZhang_Item> items)
    {
        // Trace with two items and MoveEndWaitTime 2: travel to item 0, arrive, wait 2 s, travel
        // to item 1, arrive, wait 2 s, then travel home. Growth runs in separate coroutines and
        // does not delay the path.
        for (int i = 0; i < items.Count; i++)
        {
            while (Vector3.Distance(transform.position, items[i].Pos+ offsize) > 0.01f)
            {
                transform.position = Vector3.MoveTowards(transform.position,  items[i].Pos + offsize, Time.deltaTime * MoveSpeed);
                yield return null;
            }

            OnMoveArrive(items[i]);
            yield return new WaitForSeconds(MoveEndWaitTime);
        }
        while (Vector3.Distance(transform.position, startPos) > 0.01f)
        {
            transform.position = Vector3.MoveTowards(transform.position, startPos, Time.deltaTime * MoveSpeed);
            yield return null;
        }
        OnMoveEnd();
    }

    /// <summary>
    /// 每次移动到 点后 
    /// </summary>
    /// <param name="item"></param>
    private void OnMoveArrive(BaMiaoZhuZhang_Item item)
    {
        if (Animator)
        {
            Animator.Play("Move");
        }
        // Tools not listed in the switch pass SoundTypeEnum.None to PlaySound.
        SoundTypeEnum EndPlayType = SoundTypeEnum.None;
        switch (ButtonType)
        {
            case ButtonType.Type2Button:
                EndPlayType = SoundTypeEnum.BaMiaoZhuZhang_WaterE;            
                break;
            case ButtonType.Type3Button:
                EndPlayType = SoundTypeEnum.BaMiaoZhuZhang_FertilizerE;             
                break;
            case ButtonType.Type5Button:
                EndPlayType = SoundTypeEnum.BaMiaoZhuZhang_SickleE;           
                break;
        }
        GameManager.Instance.PlaySound(EndPlayType);
        // Grow is started as its own coroutine so the mover keeps going while the item grows.
        StartCoroutine(Grow(item, GrowTime));
    }

    /// <summary>
    /// 延迟 生长
    /// </summary>
    /// <param name="item"></param>
    /// <param name="time"></param>
    /// <returns></returns>
    IEnumerator Grow(BaMiaoZhuZhang_Item item, float time)
    {
        yield return new WaitForSeconds(time);
        if (ButtonType!=ButtonType.Type5Button)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.BaMiaoZhuZhang_Growp, AudioType.UI);
        }

        item.ChangeType(ButtonType);

        if (ButtonType != ButtonType.Type5Button)
        {
            // Type2Button sends colour 0 and the other tools here send colour 1; Type5Button sends
            // none.
            int colorIndex = ButtonType == ButtonType.Type2Button ? 0 : 1;        
            GameManager.Instance.CallBackObj(new object[] { item.ButtonType, colorIndex });
        }
    }

    /// <summary>
    /// 移动结束
    /// </summary>
    private void OnMoveEnd()
    {
        if(ButtonType == ButtonType.Type3Button)
        {
            StartCoroutine(WaitGrow());
        }
        // This relies on enum order: the value after this tool's ButtonType is the button enabled
        // next.
        GameManager.Instance.ButtonCallback(ButtonType + 1);
    }

    IEnumerator WaitGrow()
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.BaMiaoZhuZhang_Song, AudioType.UI);       
        yield return new WaitForSeconds(10f);
        GameManager.Instance.PlaySound(SoundTypeEnum.BaMiaoZhuZhang_Growp, AudioType.UI);

        if (items != null && items.Count > 0)
        {
            for (int i = 0; i < items.Count; i++)
            {
                // Every sown item jumps to the Type4 stage together, and its circle gets colour 2.
                items[i].ChangeType(ButtonType.Type4Button);
                GameManager.Instance.CallBackObj(new object[] { items[i].ButtonType, 2 });
            }
        }
        GameManager.Instance.ButtonCallback(ButtonType.Type5Button);
    }

    public void OnReset()
    {
        // Stops Move, Grow and WaitGrow, so no later stage change or button enable carries into
        // the next round.
        StopAllCoroutines();
        if(Animator)
        {
            Animator.Play("Idle");
        }
        transform.position = startPos;
    }
}
