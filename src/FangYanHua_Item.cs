/*
 * Uses DOTween to fly the object over Speed seconds to the world point of the given screen
 * position. On arrival it spawns the effect named after the type plus "Effect" at that spot, plays
 * a boom and deactivates itself.
 */
using DG.Tweening;
using UnityEngine;

public class FangYanHua_Item : MonoBehaviour
{
    public float Speed = 1f;

    public void OnCreate(FangYanHua_ItemManager ItemManager, string itemType, Vector3 touchPos)
    {
        var pos = ItemManager.GetWorld(touchPos);

        transform.DOMove(pos, Speed).OnComplete(() =>
        {
            Creat(ItemManager, itemType);
        });
    }

    private void Creat(FangYanHua_ItemManager ItemManager, string itemType)
    {
        ItemManager.CreateEffect(itemType + "Effect", transform.position);
        GameManager.Instance.PlaySound( SoundTypeEnum.FangYanHua_Boom, AudioType.UI);
        gameObject.SetActive(false);
    }
}
