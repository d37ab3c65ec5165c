/*
 * Receives animation events for the CanBaoBao growth sequence and drives their side effects:
 * sounds, the SangYe texture sequence, and a fade of MeshRenderer from transparent to opaque.
 * SetColorEvent starts the fade at most once at a time. When the fade finishes and two more
 * seconds pass, CanBaoBao is hidden and the parent item's ChangeType is called. OnReset stops that
 * coroutine and restores the transparent colour, the visible objects and the first leaf texture.
 */
using UnityEngine;
using System.Collections;

public class CanBaoBao_AnimationEnevt : MonoBehaviour {

    public SkinnedMeshRenderer MeshRenderer;

    public GameObject CanBaoBao;

    public GameObject FeiE;

    private CanBaoBao_Item CanBaoBao_Item;

    Color Color;

    /// <summary>
    /// 过度时间
    /// </summary>
    public float time;

    /// <summary>
    /// 特效
    /// </summary>
    public GameObject Effect;

    /// <summary>
    /// 桑叶渲染器
    /// </summary>
    public MeshRenderer SangYeRender;

    /// <summary>
    /// 桑叶贴图
    /// </summary>
    public Texture2D[] SangYe;

    /// <summary>
    /// 桑叶索引
    /// </summary>
    int sangyeIndex;

    /// <summary>
    /// Blocks a second fade while one is running; cleared when the fade ends or on reset.
    /// </summary>
    bool setcolor;

    void Start()
    {
        Color = Color.white;
        Color.a = 0;
        MeshRenderer.material.color = Color;
        CanBaoBao_Item = GetComponentInParent<CanBaoBao_Item>();
    }

    void SetColorEvent()
    {
        if (!Effect.activeSelf)
        {
            Effect.SetActive(true);
        }

        if (!setcolor)
        {
            StartCoroutine(SetColor());
        }
    }

    IEnumerator SetColor()
    {
        setcolor = true;
        while (Color.a < 1)
        {
            // Alpha rises by 1/time per second, so the fade lasts time seconds: with time 2 it
            // gains 0.5 per second. A time of 0 gives an infinite step, so alpha reaches 1 in one
            // frame.
            Color.a = Mathf.MoveTowards(Color.a, 1, 1/ time * Time.deltaTime);
            MeshRenderer.material.color = Color;
            yield return null;
        }
        yield return new WaitForSeconds(2);
        CanBaoBao.gameObject.SetActive(false);
        CanBaoBao_Item.ChangeType(AnimatorType.None);
        setcolor = false;
        Effect.SetActive(false);
    }

    #region 动画事件

    /// <summary>
    /// 蚕成长过程动画事件（声音和桑叶以及蚕颜色）
    /// </summary>
    /// <param name="soundidnex"></param>
    void playSound(int soundidnex)
    {
        // The sound is chosen by adding a fixed offset to the event's integer argument.
        GameManager.Instance.PlaySound((SoundTypeEnum)(soundidnex + 6589));

        // Only event value 14 advances the leaf texture, by one SangYe entry per such event.
        if (soundidnex == 14)
        {
            SangYeRender.material.mainTexture = SangYe[sangyeIndex];
            sangyeIndex++;
        }

    }

    void Hid()
    {
        FeiE.SetActive(false);
    }

    #endregion

    public void OnReset()
    {
        setcolor = false;
        StopAllCoroutines();
        Color = Color.white;
        Color.a = 0;
        MeshRenderer.material.color = Color;
        CanBaoBao.gameObject.SetActive(true);
        FeiE.SetActive(true);
        Effect.SetActive(false);
        CancelInvoke("Hid");

        sangyeIndex = 0;
        SangYeRender.material.mainTexture = SangYe[sangyeIndex];
    }
}
