/*
 * Moves a ball to a world point and plays an effect there. OnClick starts the movement coroutine.
 * OnReset stops it, hides the effect and returns the ball to the local position taken in Awake.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DiDongYi_LongZhu : MonoBehaviour
{
    public DiDongYi_ItemManager.PosType PosType;
    private Vector3 StartPos;
    public GameObject Effect;
    private float Speed = 0.5f;

    private void Awake()
    {
        StartPos = transform.localPosition;
    }

    public void OnClick(Vector3 pos)
    {
        StartCoroutine(Movepos(pos));
    }

    public void OnReset()
    {
        transform.localPosition = StartPos;
        Effect.SetActive(false);
        StopAllCoroutines();
    }

    private IEnumerator Movepos(Vector3 pos)
    {
        yield return new WaitForSeconds(2f);
        // After a 2 second wait, the ball moves 0.5 units per frame until it is within 0.01 of the
        // target. A 10 unit trip takes 20 frames, so the speed depends on frame rate.
        while (Vector3.Distance(transform.position, pos) > 0.01f)
        {
            transform.position = Vector3.MoveTowards(transform.position, pos, Speed);
            yield return null;
        }
        // Stops the current song sound before starting the fall and elemental sounds.
        GameManager.Instance.PlaySongSound(false);
        GameManager.Instance.PlaySongSound(true, SoundTypeEnum.DiDongYi_Fall, SoundTypeEnum.DiDongYi_Elemental);

        yield return new WaitForSeconds(0.5f);
        Effect.SetActive(true);
        // The effect is reparented to the ball and placed 10 units above it in local space, then
        // shown for 5 seconds.
        Effect.transform.SetParent(transform);
        Effect.transform.localPosition = new Vector3(0, 10, 0);
        yield return new WaitForSeconds(5f);
        Effect.SetActive(false);
    }
}
