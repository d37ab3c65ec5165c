/*
 * Type1 shows the World object and plays Write. Type2 shows the horse, moves the figure 2.2 units
 * up and plays Atk, with a voice line after YueFeiSoundWaitTime. Each runs through a coroutine
 * that resets the figure after AktTime or WriteTime seconds. OnReset hides both objects, restores
 * the start position and fires Reset.
 */
using System.Collections;
using UnityEngine;

public class JingZhongBaoGuo_Item : Item
{
    public GameObject Hourse;
    public GameObject World;

    private Vector3 startPos;
    private Vector3 atkPos;

    public float AktTime = 2.5f;
    public float WriteTime = 8f;
    public float YueFeiSoundWaitTime = 1.5f;

    private void Start()
    {
        Animator = GetComponentInChildren<Animator>();
        Hourse.SetActive(false);
        World.SetActive(false);

        startPos = transform.position;
        // For example, a start at (1, 0, 3) gives an attack position of (1, 2.2, 3).
        atkPos = new Vector3(0, 2.2f, 0) + startPos;
    }

    public void Show(bool show)
    {
        gameObject.SetActive(show);
    }

    public void Show(ButtonType buttonType)
    {
        switch (buttonType)
        {
            case ButtonType.Type1Button:
                World.SetActive(true);
                StartCoroutine(SetAnimater("Write"));
                break;
            case ButtonType.Type2Button:
                Hourse.gameObject.SetActive(true);
                World.SetActive(false);
                transform.position = atkPos;
                StartCoroutine(SetAnimater("Atk"));
                Invoke("PlaySound", YueFeiSoundWaitTime);
                break;
        }
    }

    void PlaySound()
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.JingZhongBaoGuo_HiaHiaHia);
    }

    IEnumerator SetAnimater(string _name)
    {
        // WaitForSeconds(0) still yields one frame before the trigger is set.
        yield return new WaitForSeconds(0);
        if (Animator)
        {
            Animator.SetTrigger(_name);
        }
        else
        {
            Debug.LogError("还没有添加动画");
        }
        float time = _name == "Atk" ? AktTime : WriteTime;
        yield return new WaitForSeconds(time);
        OnReset();
    }

    public override void OnReset()
    {
        // Stopping coroutines first keeps a pending timer from resetting again; the Invoke'd voice
        // line is not affected by this.
        StopAllCoroutines();
        Animator.SetTrigger("Reset");
        Hourse.gameObject.SetActive(false);
        World.SetActive(false);
        transform.position = startPos;
    }
}
