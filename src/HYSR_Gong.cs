/*
 * Aims by stepping through the angle list Ang, and Idnex is the position in that list. A click
 * runs a timed shot sequence that asks HYSR_ItemManager to remove the sun at the current angle
 * divided by four. It then drops that angle so it cannot be chosen again. Disable turns off the
 * collider for five seconds, and OnReset rebuilds Ang and restores every state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HYSR_Gong : Item
{
    public int Idnex;

    private BoxCollider BoxCollider;

    public List<int> Ang = new List<int>();

    public HYSR_ItemManager HYSR_ItemManager { private get; set; }

    private bool CanClick = true;

    private void Start()
    {
        // Fills Ang with 0, 4, …, 36, so each angle divided by four gives a sun index from 0 to 9.
        for (int i = 0; i < 10; i++)
        {
            Ang.Add(4 * i);
        }

        BoxCollider = GetComponent<BoxCollider>();
    }

    public void OnClick()
    {
        // Blocks a second click until the current shot sequence finishes.
        if (!CanClick)
        {
            return;
        }

        CanClick = false;
        Animator.SetTrigger("Shot");
        // Type1 locks the angle buttons and the reset button on HYSR_ItemPlane.
        GameManager.Instance.ButtonCallback(ButtonType.Type1Button);
        StartCoroutine(ShotSun());
    }

    public void Disable()
    {
        StartCoroutine(MaskMove());
    }

    /// <summary>
    /// The sequence lasts 3 seconds in total: 1.5 + 0.7 + 0.8.
    /// </summary>
    private IEnumerator ShotSun()
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.HYSR_Pull, AudioType.UI);
        yield return new WaitForSeconds(1.5f);
        GameManager.Instance.PlaySound(SoundTypeEnum.HYSR_Heiya, AudioType.UI);
        yield return new WaitForSeconds(0.7f);
        GameManager.Instance.PlaySound(SoundTypeEnum.HYSR_XU, AudioType.UI);
        yield return new WaitForSeconds(0.8f);
        CanClick = true;
        // Uses the angle, not Idnex, because removals shift list positions. For example, after
        // angle 8 is removed, Idnex 2 points at 12, which targets sun 3.
        HYSR_ItemManager.RemoveSun(Ang[Idnex] / 4);
        RemoveAnge(Idnex);
        // None unlocks the plane's buttons again.
        GameManager.Instance.ButtonCallback(ButtonType.None);
    }

    private IEnumerator MaskMove()
    {
        BoxCollider.enabled = false;
        yield return new WaitForSeconds(5f);
        BoxCollider.enabled = true;
    }

    /// <summary>
    /// Only the sign of ange matters: each call moves exactly one step, clamped to the list ends.
    /// </summary>
    public void Ange(float ange)
    {
        Vector3 angles = transform.localEulerAngles;

        if (ange > 0)
        {
            Idnex++;
        }
        else
        {
            Idnex--;
        }

        Idnex = Mathf.Clamp(Idnex, 0, Ang.Count - 1);
        angles.z = Ang[Idnex];

        transform.localEulerAngles = angles;
    }

    /// <summary>
    /// Removes the angle just shot and re-clamps Idnex so it stays in range of the shorter list.
    /// </summary>
    public void RemoveAnge(int idnex)
    {
        Vector3 angles = transform.localEulerAngles;

        if (Ang.Count > 0)
        {
            Ang.RemoveAt(idnex);

            if (Ang.Count > 0)
            {
                Idnex = Mathf.Clamp(Idnex, 0, Ang.Count - 1);
                angles.z = Ang[Idnex];
            }
            else
            {
                Idnex = 0;
            }
        }
        else
        {
            angles.z = 0;
        }

        transform.localEulerAngles = angles;
    }

    /// <summary>
    /// Repeats the Start fill after clearing, so a reset always gives the same ten angles.
    /// </summary>
    public override void OnReset()
    {
        StopAllCoroutines();
        CanClick = true;
        BoxCollider.enabled = true;
        Ang.Clear();
        for (int i = 0; i < 10; i++)
        {
            Ang.Add(4 * i);
        }
        Idnex = 0;
        transform.localEulerAngles = Vector3.zero;
        Animator.Play("Idle");
    }
}
