/*
 * Drives one growth stage of a planted item. It fades all its renderers' alpha toward a target
 * over time and plays Idle or Move animations. The owning item chains the stages through UpLv and
 * NextLv.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 物件脚本
/// </summary>
public class BaMiaoZhuZhang_Goods : MonoBehaviour
{
    private Renderer[] renderers;
    public BaMiaoZhuZhang_Goods UpLv;
    public BaMiaoZhuZhang_Goods NextLv;
    private Animator Animator;

    public float Speed = 2f;

    private void Awake()
    {
        renderers = GetComponentsInChildren<Renderer>();
        Animator = GetComponent<Animator>();
    }

    private void Start()
    {
        // Every stage starts fully transparent.
        OnReset();
    }


    /// <summary>
    /// 显示物体
    /// </summary>
    /// <param name="alpha">目标透明度</param>
    public void ShowItem(float alpha)
    {      
        StartCoroutine(ChangeColor(alpha));
    }

    IEnumerator ChangeColor(float alpha)
    {
        Color color = Color.white;
        // The start alpha is read from the first renderer, so at least one child renderer is
        // needed. RGB is forced to white.
        color.a = renderers[0].material.color.a;
        while (Mathf.Abs(color.a - alpha) > 0.01f)
        {
            // Alpha moves at most Speed per second. With Speed 2, a fade from 0 to 1 takes about
            // half a second.
            color.a = Mathf.MoveTowards(color.a, alpha, Speed * Time.deltaTime);
            for (int i = 0; i <renderers.Length; i++)
            {
                renderers[i].material.color = color;
            }
            yield return null;
        }
    }

    public void OnReset()
    {
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].material.color = Color.clear;
        }
        if(Animator)
        {
            Animator.Play("Idle");
        }
    }

    /// <summary>
    /// 丰收动画
    /// </summary>
    public void End()
    {
        if (Animator)
        {
            Animator.Play("Move");
        }
    }
}
