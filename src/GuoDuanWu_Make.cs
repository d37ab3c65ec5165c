/*
 * Plays the making sequence once four ingredients are in. It waits two seconds, hides both
 * ingredient sets and stage 0, then shows each later stage in Items for three seconds, with a loop
 * effect and sound before every stage. Stage 1 shows only the child matching the chosen type. When
 * all stages are done it fires GameManager Callback.
 */
using System.Collections;
using UnityEngine;

public class GuoDuanWu_Make : MonoBehaviour
{
    public GuoDuanWu_Item[] Items;
    IEnumerator Start()
    {
        // Waiting one frame lets stage 0 be shown after the first-frame Start calls, such as a
        // stage hiding itself through StartHid.
        yield return null;
        Items[0].Show(true);
    }
    public void Make(GuoDuanWu_Item[] items, ButtonType buttonType)
    {
        StartCoroutine(make(items, buttonType));
    }
    IEnumerator make(GuoDuanWu_Item[] items, ButtonType buttonType)
    {
        yield return new WaitForSeconds(2);
        for (int i = 0; i < items.Length; i++)
        {
            items[i].Show(false);
        }
        Items[0].Show(false);
        var effect = (GameManager.Instance.ShowEffectPlane(EffectType.Loop, false) as EffectPlane);
        effect.LoopEffectTime = 1;
        GameManager.Instance.PlaySound(SoundTypeEnum.GuoDuanWu_Make);
        for (int i = 1; i < Items.Length; i++)
        {
            // Stage 1 goes through ShowItemByType, so it shows only the chosen type's child and,
            // unless it is the Type4Button piece, hides itself three seconds later.
            if (i == 1)
            {
                Items[i].ShowItemByType(buttonType);
            }
            else
                Items[i].ShowItem(true);
            yield return new WaitForSeconds(3);
            // No effect follows the last stage. Example with four Items: stages 1, 2 and 3 show in
            // turn; effects play before stage 1 and after stages 1 and 2; Callback fires after 2 +
            // 9 seconds.
            if (i < Items.Length - 1)
            {
                GameManager.Instance.ShowEffectPlane(EffectType.Loop, false);
                GameManager.Instance.PlaySound(SoundTypeEnum.GuoDuanWu_Make);
            }
        }

        GameManager.Instance.Callback();

    }
    public void OnReset()
    {
        // Stopping the sequence first keeps a pending stage from appearing after reset.
        StopAllCoroutines();
        for (int i = 0; i < Items.Length; i++)
        {
            if (i == 0)
            {
                Items[i].Show(true);
            }
            else
                Items[i].OnReset();
        }
    }
}
