/*
 * Hides its object on start; ShowPic shows it for one second, and each new call restarts that
 * second.
 */
using UnityEngine;

public class HeadPic : MonoBehaviour
{
    void Start()
    {
        gameObject.SetActive(false);
    }

    public void ShowPic()
    {
        CancelInvoke("Eixt");
        Invoke("Eixt", 1f);
        gameObject.SetActive(true);
    }

    void Eixt()
    {
        gameObject.SetActive(false);
    }
}
