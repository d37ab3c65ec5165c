/*
 * Moves a character from a drowning pose to crawling along a fixed two-point path and back again.
 * Start turns off TP_Camera on the GameManager's d3Camera when a GameManager exists, sets the
 * animator flags and saves the start position. PlayGetOutAnimation starts the crawl and an iTween
 * move, whose completion callback CrawlOver clears both flags; Reset stops the tween and restores
 * the starting state.
 */
using UnityEngine;

public class Player2Controller : MonoBehaviour {

    private Transform mTransform;
    private Animator mAnimator;

    private Vector3 mOrinPos = Vector3.zero;
    void Start()
    {
        if (GameManager.Instance)
        {
            TP_Camera cmp = GameManager.Instance.d3Camera.GetComponent<TP_Camera>();
            cmp.enabled = false;
        }
        mTransform=this.transform;
        mAnimator = GetComponent<Animator>();
        mAnimator.SetBool("IsDrown", true);
        mAnimator.SetBool("IsCrawl", false);
        mOrinPos = mTransform.position;
    }
    public void PlayGetOutAnimation()
    {
        mAnimator.SetBool("IsDrown", false);
        mAnimator.SetBool("IsCrawl", true);
        Vector3[] patharray = new Vector3[2];
        patharray[0] = new Vector3(43.8f, 0.6f, 34.5f);
        patharray[1] = new Vector3(25.5f, 0.6f, 56);
        // The points are local to the parent, the move lasts 5 seconds at constant speed, and
        // iTween calls CrawlOver by name on this object when done, so that method name must stay
        // unchanged.
        iTween.MoveTo(this.gameObject, iTween.Hash("path", patharray, "islocal", true, "movetopath", false, "time", 5f, "easeType", iTween.EaseType.linear, "orienttopath", false, "oncomplete", "CrawlOver", "oncompletetarget", this.gameObject));
    }

    void CrawlOver()
    {
        mAnimator.SetBool("IsDrown", false);
        mAnimator.SetBool("IsCrawl", false);
    }

    public void Reset()
    {
        // Stopping first keeps a running tween from moving the character away from the restored
        // position.
        iTween.Stop(this.gameObject);
        mTransform.position = mOrinPos;
        mAnimator.SetBool("IsDrown", true);
        mAnimator.SetBool("IsCrawl", false);

    }

}
