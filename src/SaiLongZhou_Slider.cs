/*
 * A power bar that drains from MaxValue to zero at Speed per second once GameStart runs, while
 * AddPower refills it up to MaxValue. When it empties, it reports through GameManager's
 * CallbackBool: true for the bar whose ButtonType is None and false for any other. GameOver stops
 * the drain without reporting.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SaiLongZhou_Slider : MonoBehaviour
{
    Slider Slider;

    public ButtonType ButtonType;

    float cur;
    public float MaxValue = 10;
    public float Speed = 1;

    private void Awake()
    {
        Slider = GetComponent<Slider>();
    }

    System.Collections.IEnumerator Move()
    {
        cur = MaxValue;
        while (cur > 0)
        {
            cur -= Time.deltaTime * Speed;
            cur = Mathf.Clamp(cur, 0, MaxValue);
            SetValue(cur);
            yield return null;
        }

        IsGameOver();
    }
    private void SetValue(float cur)
    {
        // The Slider shows a 0 to 1 fraction; for example, cur 5 with MaxValue 10 gives 0.5.
        Slider.value = cur / MaxValue;
    }

    public void AddPower(float power)
    {
        cur += power;
        cur = Mathf.Clamp(cur, 0, MaxValue);
    }

    private void IsGameOver()
    {
        if (ButtonType == ButtonType.None)//胜利
        {
            GameManager.Instance.CallbackBool.Invoke(true);
        }
        else
        {
            GameManager.Instance.CallbackBool.Invoke(false);
        }
    }

    public void GameOver()
    {
        StopAllCoroutines();
    }

    public void GameStart()
    {
        StopAllCoroutines();
        StartCoroutine(Move());
    }
}
