/*
 * Shows or hides the game-over panel; when shown, WinAndLose[0] is the win sprite and [1] the lose
 * sprite, and the matching effect is enabled.
 */
using UnityEngine;
using UnityEngine.UI;


public class SaiLongZhou_Effect : MonoBehaviour
{
    public Image GameOverImage;

    public Sprite[] WinAndLose;

    public GameObject WinEffect;
    public GameObject LoseEffect;

    public void GameOver(bool show, bool win = false)
    {
        gameObject.SetActive(show);

        if (show)
        {
            GameOverImage.sprite = win ? WinAndLose[0] : WinAndLose[1];
            WinEffect.SetActive(win);
            LoseEffect.SetActive(!win);
        }
    }
}
