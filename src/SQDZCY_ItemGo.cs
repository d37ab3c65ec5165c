/*
 * A flying copy of a pickup. It stays hidden until StartMove places it and starts a per-frame
 * coroutine. On arrival it reports the parent Item's ButtonType to the manager given by Init.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SQDZCY_ItemGo : MonoBehaviour {

    private ShenQiDeZhongCaoYao_ItemManager Itemmanager;
    private ButtonType ButtonType;
    public float MoveSpeed = 0.1f;

    private void Awake()
    {
        // ButtonType comes from the nearest Item up the hierarchy, so the flyer must sit under an
        // Item.
        ButtonType = GetComponentInParent<Item>().ButtonType;
    }

    public void Init(ShenQiDeZhongCaoYao_ItemManager itemmanager)
    {
        Itemmanager = itemmanager;
    }

    public void StartMove(Vector3 StartPos,Vector3 endPos)
    {
        gameObject.SetActive(true);
        transform.position = StartPos;
        StartCoroutine(Movetarget(endPos));
    }

    public void OnReset()
    {
        // Stopping the coroutine first means a reset during a flight never reports the item.
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    private IEnumerator Movetarget(Vector3 endPos)
    {
        // MoveSpeed is a distance per frame, not per second. At 0.1, a 2-unit flight takes about
        // 20 frames whatever the frame rate.
        while (Vector3.Distance(transform.position, endPos) > 0.01f)
        {
            transform.position = Vector3.MoveTowards(transform.position, endPos, MoveSpeed);
            yield return null;
        }
        Itemmanager.OnGetItem(ButtonType);
    }
}
