/*
 * Animates a character that starts out drowning, with a call for help followed by a looping water
 * sound. On ChangeType it crawls out along a tween. OnReset restores the position, animator flags,
 * tween and sounds.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SiMaGuangZaGang_Boy : Item
{
    public float time;
    private Vector3 startPos;
    public Vector3 CrawlPos;
    public float MoveTime = 5f;

    private Tweener tweener;

    protected override void Awake()
    {
        base.Awake();
        startPos = transform.localPosition;
    }

    // Start is called before the first frame update
    void Start()
    {
        if (GameManager.Instance)
        {
            StartCoroutine(PlaySound());
        }
        Animator.SetBool("IsDrown", true);
    }

    public void ChangeType()
    {
        StopAllCoroutines();
        GameManager.Instance.StopAudio(AudioType.Loop);
        StartCoroutine(Move());
    }

    IEnumerator Move()
    {
        // After time seconds the character is dropped to y = 0 at its start spot, then tweened to
        // CrawlPos over MoveTime, 5 s by default.
        yield return new WaitForSeconds(time);
        Vector3 pos = startPos;
        pos.y = 0;
        transform.localPosition = pos;
        Animator.SetBool("IsDrown", false);
        Animator.SetBool("IsCrawl", true);
        tweener = transform.DOLocalMove(CrawlPos, MoveTime).OnComplete(() =>
        {
            Animator.SetBool("IsCrawl", false);
        });
    }

    IEnumerator PlaySound()
    {
       AudioSource audioSource = GameManager.Instance.PlaySound(SoundTypeEnum.SiMaGuangZaGang_Help);
        // The loop starts once the help clip has finished, timed by the clip length of the
        // returned source.
        yield return new WaitForSeconds(audioSource.clip.length);
        GameManager.Instance.PlaySound(SoundTypeEnum.SiMaGuangZaGang_Water, AudioType.Loop, false);
    }

    public override void OnReset()
    {
        StopAllCoroutines();
        GameManager.Instance.StopAudio(AudioType.Loop);
        StartCoroutine(PlaySound());
        Animator.SetBool("IsCrawl", false);
        Animator.SetBool("IsDrown", true);
        if (tweener != null)
        {
            // Kill(false) stops the tween without completing it, so OnComplete does not run. It
            // must come before the position is restored, or the tween would keep moving the
            // character.
            tweener.Kill(false);
        }
        transform.localPosition = startPos;
    }
}
