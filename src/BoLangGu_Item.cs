/*
 * Turns horizontal drags made while the mouse button is held into shake animations. Pressing the
 * button arms Touch. The first nonzero Horizontal axis value fires the Left or Right trigger once
 * and sets IsTrun. After the drag has lasted time seconds, fast axis speeds past HorizontalSpeed
 * set short-lived loop flags, and the Loop animator bool stays on only while both directions are
 * live. Releasing the button clears everything.
 */
using UnityEngine;

/*
 * 波浪鼓
 * 
 * 
 */
public class BoLangGu_Item : Item
{

    /// <summary>
    /// Set from the first drag direction of a press; either one being true lets the shake timer
    /// run.
    /// </summary>
    private bool Left;
    private bool Right;

    /// <summary>
    /// 开始触摸屏幕
    /// </summary>
    private bool Touch;

    /// <summary>
    /// 开始摇动
    /// </summary>
    private bool IsTrun;

    /// <summary>
    /// 摇动时间
    /// </summary>
    public float time;

    /// <summary>
    /// Seconds since the drag direction was chosen; fast swings only count once it reaches time.
    /// </summary>
    private float timer;

    /// <summary>
    /// 为了判断摇动距离，避免误操作现象
    /// </summary>
    private float dis;

    /// <summary>
    /// 为了判断摇动距离，避免误操作现象
    /// </summary>
    private float curdis;

    /// <summary>
    /// 摇动的速度
    /// </summary>
    public float HorizontalSpeed;

    /// <summary>
    /// 是否正在向右摆动
    /// </summary>
    public bool IsLeftLoop;

    /// <summary>
    /// 是否正在向左摆动
    /// </summary>
    public bool IsRightLoop;

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            Touch = true;
        }

        // Release ends the gesture: IsTrun is cleared first, so both direction bools below are
        // written false, and the timer restarts for the next press.
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            Touch = false;
            IsTrun = false;
            Right = false;
            Left = false;
            Animator.SetBool("IsLeft", IsTrun);
            Animator.SetBool("IsRight", IsTrun);
            timer = 0;
        }

        if (Touch)
        {
            // Touch is cleared after the first nonzero reading, so the direction triggers fire
            // once per press even while the drag continues.
            float horizontal = ETCInput.GetAxis("Horizontal");
            if (horizontal != 0)
            {
                GameManager.Instance.HidHelper(HelperType.Move);

                IsTrun = true;
                if (horizontal > 0)
                {
                    Right = true;
                    Animator.SetBool("IsRight", IsTrun);
                    Animator.SetTrigger("Right");

                }
                else if (horizontal < 0)
                {
                    Left = true;
                    Animator.SetBool("IsLeft", IsTrun);
                    Animator.SetTrigger("Left");
                }
                Touch = false;
            }
        }

        if (IsTrun)
        {
            if (Left || Right)
                timer += Time.deltaTime;

            if (timer >= time)
            {
                // A speed below the negated threshold counts as a fast left swing: with
                // HorizontalSpeed 2, a speed of -3 qualifies and -1 does not.
                if (ETCInput.GetAxisSpeed("Horizontal") < HorizontalSpeed * -1)
                {
                    IsLeftLoop = true;
                    CancelInvoke("ResetLeft");
                    // Each qualifying frame cancels and re-arms the reset, so the flag stays true
                    // until 0.3 s after the last fast left swing.
                    Invoke("ResetLeft", 0.3f);
                }

                else if (ETCInput.GetAxisSpeed("Horizontal") > HorizontalSpeed)
                {
                    IsRightLoop = true;
                    CancelInvoke("ResetRight");
                    Invoke("ResetRight", 0.3f);
                }
            }
        }

        // True only while both flags are live, meaning fast swings in each direction within the
        // last 0.3 s.
        Animator.SetBool("Loop", IsLeftLoop && IsRightLoop);
    }

    private void ResetLeft()
    {
        IsLeftLoop = false;
    }

    private void ResetRight()
    {
        IsRightLoop = false;
    }

    /// <summary>
    /// 动画事件
    /// </summary>
    void Sound()
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.BoLangGu_Sound);
    }
}
