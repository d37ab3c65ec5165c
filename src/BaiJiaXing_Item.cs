/*
 * Animates the book and its page text. The manager passes the new page index and the button type.
 * The item picks the open, close or page-turn clip, then writes the page string after OpenTime
 * seconds.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

/// <summary>
/// 百家姓  书本脚本
/// </summary>
public class BaiJiaXing_Item : Item
{
    public Animation Animation;
    public BaiJiaXing_Text BaiJiaXing_Text;

    private string[] pages;
    private Tweener Tweener;

    public string str1 = "李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗";
    public string str2 = "梁宋郑谢韩唐冯于董萧程曹袁邓许傅沈曾彭吕";
    public string str3 = "苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜";
    public string str4 = "范方石姚谭廖邹熊金陆郝孔白崔康毛邱秦江史";
    public string str5 = "顾侯邵孟龙万段漕钱汤尹黎易常武乔贺赖龚文";   

    public float OpenTime=1f;
    public float OpenX=1f;

    protected override void  Awake()
    {
        // pages[0] is empty, so closing to index 0 shows no text. Each filled string has 20
        // characters, one per text mesh.
        pages = new string[]{ string.Empty, str1, str2, str3, str4, str5 };
    }

    public void InitTextIndex(int index, ButtonType buttonType)
    {
        // Any button other than Type2Button counts as going back.
        bool IsAddIndex =  buttonType == ButtonType.Type2Button;
        if (IsAddIndex && index == 1)
        {
            PlayFanKai();
            OpenTime = 2f;
        }
        else if (! IsAddIndex && index == 0)
        {
            OffBook();
            OpenTime = 1f;
        }

        // Trace: forward to 1 only opens the book, and the text appears after 2 s. Forward to 2 or
        // back to 1 plays the first-page clip. Any other index above 1 plays the second-page clip,
        // reversed when going back.
        if( (IsAddIndex && index ==2) || (!IsAddIndex && index ==1))
        {
            PlayFirst(!IsAddIndex);
            OpenTime = 1f;
        }
        else if(index > 1)
        {
            PlayTwo(!IsAddIndex);
            OpenTime = 1f;
        }
        StartCoroutine(SetText(index));
    }

    IEnumerator SetText(int index)
    {
        // Old text is cleared at once, so it is not shown during the turn.
        BaiJiaXing_Text.OnReset();
        yield return new WaitForSeconds(OpenTime);
        BaiJiaXing_Text.SetString(pages[index]);
    }

    /// <summary>
    /// 翻开书本动画
    /// </summary>
    
    public void PlayFanKai()
    {
        // The book slides out for 1 s before the open clip starts. The tween is kept so OnReset
        // can kill it.
        Tweener= transform.DOLocalMoveX(OpenX, 1f).OnComplete(() => { PlayAnimBook(); });
    }

    private void PlayAnimBook()
    {
        Animation.CrossFade("open");
        GameManager.Instance.PlaySound(SoundTypeEnum.BaiJiXing_OpenBook);
    }

    /// <summary>
    /// 重置函数
    /// </summary>
    public override void OnReset()
    {
        Tweener.Kill();
        // Coroutines are stopped before OffBook, so a pending SetText cannot write text after
        // reset, while OffBook's own slide-back still starts.
        StopAllCoroutines();       
        OffBook();
        BaiJiaXing_Text.OnReset();
    }

    /// <summary>
    /// 收起书本
    /// </summary>
    public void OffBook()
    {        
        // Setting time to the clip length with speed -1 plays open2 backwards from its end.
        Animation["open2"].time = Animation["open2"].clip.length;
        Animation["open2"].speed = -1;             
        Animation.CrossFade("open2");
        // The book slides back to local X 0 half a second after the close clip begins.
        StartCoroutine(WaitAnim(0.5f));   
    }

    IEnumerator WaitAnim(float time)
    {
        yield return new WaitForSeconds(time);
        transform.DOLocalMoveX(0, 1f);
    }

    /// <summary>
    /// 动画 第一位
    /// </summary>
    /// <param name="isBack">是否倒放</param>
    public void PlayFirst(bool isBack)
    {
        if(isBack == false)
        {
            Animation.CrossFade("fankai1"); 
        }
        else
        {         
            Animation["fankai1daofan"].time = Animation["fankai1daofan"].clip.length;
            Animation["fankai1daofan"].speed = -1;
            Animation.CrossFade("fankai1daofan");
        }
        GameManager.Instance.PlaySound(SoundTypeEnum.BaiJiaXing_Change);
    }

    /// <summary>
    /// 动画 第二位
    /// </summary>
    /// <param name="isBack">是否倒放</param>
    public void PlayTwo(bool isBack)
    {
        if (isBack == false)
        {
            Animation.CrossFade("fankai2"); 
        }
        else
        {
            Animation["fankai2daofan"].time = Animation["fankai2daofan"].clip.length;
            Animation["fankai2daofan"].speed = -1;
            Animation.CrossFade("fankai2daofan");                       
        }
        GameManager.Instance.PlaySound(SoundTypeEnum.BaiJiaXing_Change);
    }
}
