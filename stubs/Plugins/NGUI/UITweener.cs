// Stand-in for NGUI's UITweener: a component that, while enabled, plays its tween forward or back over duration.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong
    }

    public Style style = Style.Once;
    public float delay = 0f;
    public float duration = 1f;

    float mFactor;
    /// <summary>
    /// 1 playing forward, -1 playing back.
    /// </summary>
    int mDirection = 1;
    bool mStarted;
    float mDelayLeft;

    /// <summary>
    /// Where the tween stands, 0 (from) to 1 (to).
    /// </summary>
    public float tweenFactor
    {
        get { return mFactor; }
        set { mFactor = Mathf.Clamp(value, 0f, 1f); }
    }

    protected void Update()
    {
        if (!mStarted)
        {
            mStarted = true;
            mDelayLeft = delay;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= Time.deltaTime;
            return;
        }

        mFactor += (duration > 0f ? Time.deltaTime / duration : 1f) * mDirection;
        if (style == Style.Loop)
        {
            if (mFactor > 1f || mFactor < 0f)
                mFactor -= (float)Math.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 2f - mFactor;
                mDirection = -1;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mDirection = 1;
            }
        }
        else if (mDirection > 0 ? mFactor >= 1f : mFactor <= 0f)
        {
            // A Once tween ends at the end it played towards and switches itself off.
            mFactor = mDirection > 0 ? 1f : 0f;
            Sample(mFactor, true);
            enabled = false;
            return;
        }
        Sample(mFactor, false);
    }

    protected void OnDisable()
    {
        mStarted = false;
    }

    /// <summary>
    /// Plays towards "to" (forward) or back towards "from", from where the tween stands.
    /// </summary>
    public void Play(bool forward)
    {
        mDirection = forward ? 1 : -1;
        enabled = true;
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>
    /// Back to the start of the current direction (from when forward, to when reversed), delay included.
    /// </summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0 ? 1f : 0f;
        Sample(mFactor, false);
    }

    public void Sample(float factor, bool isFinished)
    {
        OnUpdate(Mathf.Clamp(factor, 0f, 1f), isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);
}
