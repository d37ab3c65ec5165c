/*
 * Animates a dyeing step. ChangeType sets the water texture for the chosen button and starts three
 * timed tracks at once. One coroutine lowers the cloth, dyes it, waits and raises it back. A
 * second plays the fall-water sound and then the out-water sound. An Invoke shows the water
 * effect. With the default values, the cloth starts moving at 1 s, and the effect and first sound
 * start at 1.5 s. OnReset cancels all three tracks and restores the textures, the effect and the
 * cloth position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZiLuRanBu_Item : Item
{
    public Texture2D[] WaterTexture;
    public Texture2D[] ClothTexture;
    public Renderer WaterRender;
    public Renderer ClothRender;
    public GameObject WaterEffect;
    public float MinDis;
    public float MaxDis;
    public float MoveSpeed;
    public float StartWaiteTime = 1f;
    public float ShowEffEctWaitTime = 1.5f;
    public float OutWaterTime;
    public float MinDisWaiteTime =2f;
    private Vector3 ClothStartPos;

    void Start()
    {
        // Recorded once here; both OnReset and the end of Move return the cloth to this position.
        ClothStartPos = ClothRender.transform.position;
        WaterEffect.SetActive(false);
    }

    public void ChangeType(ButtonType buttonType)
    {
        int index = (int)buttonType;
        // Both texture arrays are indexed by the raw button value, and element 0 is the state that
        // OnReset restores. The cloth keeps element 0 until it has gone down.
        ClothRender.material.mainTexture = ClothTexture[0];
        WaterRender.material.mainTexture = WaterTexture[index];

        StartCoroutine(Move(index));
        StartCoroutine(PlaySound());
        // ShowEffect and the first sound both wait ShowEffEctWaitTime, so they start together.
        Invoke("ShowEffect", ShowEffEctWaitTime);
    }
    IEnumerator PlaySound()
    {
        yield return new WaitForSeconds(ShowEffEctWaitTime);
        GameManager.Instance.PlaySound(SoundTypeEnum.ZiLuRanBu_Fallwater);
        yield return new WaitForSeconds(OutWaterTime);
        GameManager.Instance.PlaySound(SoundTypeEnum.ZiLuRanBu_Outwater);
    }
    IEnumerator Move(int index)
    {
        yield return new WaitForSeconds(StartWaiteTime);
        // Moves at MoveSpeed units per second, so the last frame can pass MinDis slightly.
        while (ClothRender.transform.position.y> MinDis)
        {
            ClothRender.transform.Translate(Vector3.down * Time.deltaTime * MoveSpeed);
            yield return null;
        }
        ClothRender.material.mainTexture = ClothTexture[index];
        yield return new WaitForSeconds(MinDisWaiteTime);
        while (ClothRender.transform.position.y < ClothStartPos.y)
        {
            ClothRender.transform.Translate(Vector3.up * Time.deltaTime * MoveSpeed);
            yield return null;
        }
        // Setting the stored position removes the overshoot of the last upward step.
        ClothRender.transform.position = ClothStartPos;
    }

    void ShowEffect()
    {
        WaterEffect.SetActive(true);
    }

    public override void OnReset()
    {
        // Cancelling the invoke and coroutines before restoring state keeps a run in progress from
        // changing that state afterwards.
        CancelInvoke();
        StopAllCoroutines();
        WaterEffect.SetActive(false);
        ClothRender.material.mainTexture = ClothTexture[0];
        WaterRender.material.mainTexture = WaterTexture[0];
        ClothRender.transform.position = ClothStartPos;
    }
}
