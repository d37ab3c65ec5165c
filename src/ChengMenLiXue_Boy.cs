/*
 * One student in the scene. Reset restores its pose, clears the snow and schedules talking after
 * TalkTime; the Type2Button student raises GameManager.Callback when its talk clip ends. Clicks
 * reveal snow pieces one at a time, and StartMove clears them all after Time seconds.
 */
using UnityEngine;

public class ChengMenLiXue_Boy :Item
{

    public GameObject[] Snow;

    public float Time =7;

    public AudioSource AudioSource;

    public int Index;

    public float TalkTime;

    private Vector3 startPos;
    private Vector3 startRotate;

    void Start()
    {
        startPos = transform.position;
        startRotate = transform.eulerAngles;
        OnReset();
    }


    public void StartMove()
    {
        Invoke("ClearSnow", Time);
    }

    private void ClearSnow()
    {
        for (int i = 0; i < Snow.Length; i++)
        {
            Snow[i].SetActive(false);
        }
    }

    /// <summary>
    /// Index is clamped to the last slot, so with three pieces clicks show 0, 1, 2 and then keep
    /// showing 2 again.
    /// </summary>
    public void OnClick()
    {
        Snow[Index].SetActive(true);
        Index++;
        Index = Mathf.Clamp(Index, 0, Snow.Length-1);
    }

    public override void OnReset()
    {
        // Cancels every pending invoke, including ClearSnow and CallBack.
        CancelInvoke();
        Animator.SetTrigger("Idle");
        ClearSnow();
        transform.position = startPos;
        transform.eulerAngles = startRotate;
        AudioSource.Stop();
        Invoke("PlaySound", TalkTime);
        Index = 0;
    }

    private void PlaySound()
    {
        Animator.SetTrigger("Talk");
        AudioSource.Play();
        if (ButtonType == ButtonType.Type2Button)
        {
            Invoke("CallBack", AudioSource.clip.length);
        }
    }

    private void CallBack()
    {
        GameManager.Instance.Callback();
    }
}
