/*
 * Drives a five-object scene from button presses. Awake fills the nested holder's array.
 * ShowItem(ButtonType) then restarts a coroutine, fires an animator trigger named by the button's
 * integer value and swaps the looping sound. The holder keeps the objects in a fixed order: index
 * 0 Snake, 1 GrassModle, 2 WaterModle, 3 MoveLeftSnake and 4 SnakeSkin. The integer button values
 * index that array directly. The holder's Start must run before any show call, because both
 * ShowItem overloads index the array without a null check.
 */
using System.Collections;
using UnityEngine;

public class HuaSheTianZhu_Item : Item
{
    [SerializeField]
    private HuaSheTianZhu_GameObject Item;

    protected override void Awake()
    {
        base.Awake();
        // The holder is a plain serializable class, not a component, so Unity never calls its
        // Start; calling it here is what builds the array.
        Item.Start();
    }

    public void ShowItem(ButtonType buttonType)
    {
        int type = (int)buttonType;

        // Stopping earlier coroutines cancels a pending four-second wait, so a quick second press
        // cannot later fire the callback or reshow objects from the first press.
        StopAllCoroutines();
        StartCoroutine(ShowItem(type));
        Animator.SetTrigger(type.ToString());
        // The loop channel is stopped on every press, but only the first two button types start a
        // new loop, so other types leave it silent.
        GameManager.Instance.StopAudio(AudioType.Loop);
        if (buttonType == ButtonType.Type1Button)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.HuaSheTianZu_Move, AudioType.Loop);
        }
        else if (buttonType == ButtonType.Type2Button)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.HuaSheTianZu_Water, AudioType.Loop);
        }
    }

    IEnumerator ShowItem(int index)
    {
        // Value 3 runs a timed sequence: only the Snake shows for four seconds, the GameManager
        // callback fires, then the Snake is hidden and MoveLeftSnake and SnakeSkin appear.
        if (index == 3)
        {
            Item.SetAllActive(false);
            Item.ShowItem(0, true);
            yield return new WaitForSeconds(4f);
            GameManager.Instance.Callback();
            Item.ShowItem(0, false);
            Item.ShowItem(index, true);
            Item.ShowItem(4, true);
        }
        else
        {
            // Any other value shows the matching object plus the Snake; for example, 2 shows
            // WaterModle and Snake and hides the rest.
            Item.ShowItem(index);
        }
    }

    [System.Serializable]
    private class HuaSheTianZhu_GameObject
    {
        [SerializeField, Header("模型")]
        private GameObject Snake;

        [SerializeField, Header("蛇皮模型")]
        private GameObject SnakeSkin;

        [SerializeField, Header("脱皮后向左边跑的模型")]
        private GameObject MoveLeftSnake;

        [SerializeField, Header("水塘模型")]
        private GameObject WaterModle;

        [SerializeField, Header("草地模型")]
        private GameObject GrassModle;

        private GameObject[] Item;

        public void Start()
        {
            Item = new GameObject[5];
            Item[0] = Snake;
            Item[1] = GrassModle;
            Item[2] = WaterModle;
            Item[3] = MoveLeftSnake;
            Item[4] = SnakeSkin;
        }

        public void SetAllActive(bool show)
        {
            if (Item != null)
            {
                for (int i = 0; i < Item.Length; i++)
                {
                    Item[i].SetActive(show);
                }
            }
        }

        public void ShowItem(int index)
        {
            for (int i = 0; i < Item.Length; i++)
            {
                Item[i].SetActive(index == i);
            }
            // Forced on after the loop, so index 0 stays visible whatever index was asked for,
            // even one outside 0 to 4.
            Item[0].SetActive(true);
        }

        public void ShowItem(int index, bool show)
        {
            // No bounds check here, so index must be 0 to 4.
            Item[index].SetActive(show);
        }
    }
}
