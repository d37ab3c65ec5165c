/*
 * A scene item that is hidden at start and deactivated on reset until its button shows it.
 */
using UnityEngine;
using DG.Tweening;

public class ShanCunYongHuai_Item : Item {

    void Start()
    {
        ShowItem(false);
    }

    public override void OnReset()
    {
        this.gameObject.SetActive(false);
    }
}
