/*
 * Moves the character toward the last clicked ground point and plays an action when it arrives.
 * JiuSeLu_ItemManager calls Initpos with the hit point and the surface's type. Each Update then
 * sets Run, but moving, the looping move sound and turning only go ahead once the Animator is in
 * the Run state. The Run setter calls MoveEnd when the character stops, and MoveEnd picks Drink or
 * a random action from CurType. An idle timer, reset while running, fires Sleep once when it
 * crosses SleepTime.
 */
using UnityEngine;

// 给马物体控制角色
public class JiuSeLu_Item : Item
{

    private Vector3 MovePos; //记录点击地板的位置

    public float MoveSpeed; //移动速度

    public float RotateSpeed;//旋转速度

    public float SleepTime = 10; //睡着的时间
    private bool click;//是否按钮点击过
    private AudioSource AudioSource;

    private bool run; //播放角色走路的声音 

    public bool Run
    {
        set
        {
            // Only a true-to-false change, the moment the character comes within 0.1 of its
            // target, calls MoveEnd; repeated false writes do not.
            if (run != value && !value)
            {
                MoveEnd();
            }
            run = value;
        }
        get { return run; }
    }

    private float timer; //记录操作的时间

    private ButtonType CurType; //当前点击类型
    public string[] RandomAnimaName; //任意动作


    private System.Collections.IEnumerator Start()
    {
        Animator = GetComponentInChildren<Animator>();
        // Starting at the current position keeps the distance at zero, so nothing moves before the
        // first click.
        MovePos = transform.position;

        AudioSource = gameObject.AddComponent<AudioSource>();
        AudioSource.playOnAwake = false;
        AudioSource.loop = true;
        AudioSource.clip = GameManager.Instance.GetAudioClip(SoundTypeEnum.JiuSeLu_Move);

        GameManager.Instance.PlaySound(SoundTypeEnum.JiuSeLu_BGM, AudioType.Loop,false,1);
        yield return null;
        GameManager.Instance.PlaySound(SoundTypeEnum.JiuSeLu_Water, AudioType.Loop,false,0.2f);
    }

    /// <summary>
    /// 睡眠 
    /// </summary>
    private void Update()
    {
        if (!Animator)
            return;
        timer += Time.deltaTime;
        // True only on the frame where the timer crosses SleepTime. With SleepTime 10 and 0.02 s
        // frames, the frame going from 9.99 to 10.01 passes, and the next (10.03, previous 10.01)
        // fails. If the Animator isn't in Idle on that frame, Sleep waits until the timer is reset
        // and crosses again.
        if (timer > SleepTime && timer - Time.deltaTime < SleepTime)
        {
            //10s不睡眠 就睡眠

            if (Animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
            {
                Animator.SetTrigger("Sleep");
            }
        }
        Move();
    }


    private void Move()
    {
        Run = Vector3.Distance(transform.position, MovePos) > 0.1f;
        Animator.SetBool("Run", run);


        // Until the Animator has entered Run, this early return skips moving, the sound and
        // turning.
        if (!Animator.GetCurrentAnimatorStateInfo(0).IsName("Run"))
        {
            return;
        }

        if (Vector3.Distance(transform.position, MovePos) > 0.1f)
        {
            // MoveSpeed isn't multiplied by Time.deltaTime, so it is a distance per frame.
            transform.position = Vector3.MoveTowards(transform.position, MovePos, MoveSpeed);
        }

        //播放声音
        if (run)
        {
            timer = 0;
            if (!AudioSource.isPlaying)
            {
                AudioSource.volume = 1;
                AudioSource.Play();
            }
        }
        else
        {
            if (AudioSource)
            {
                //时间停留了 
                if (AudioSource.isPlaying)
                {
                    AudioSource.Stop();

                }
            }
        }
        Rotate();
    }


    private void Rotate()
    {
        if (!click) return;
        var dir = MovePos - transform.position;

        // A zero direction gives LookRotation no facing, so turning is skipped once the character
        // is on target.
        if (dir != Vector3.zero)
        {
            var lookRotate = Quaternion.LookRotation(dir);
            // RotateSpeed is the Slerp fraction per frame: 0.1 turns a tenth of the remaining
            // angle each frame.
            transform.rotation = Quaternion.Slerp(transform.rotation, lookRotate, RotateSpeed);
        }

    }


    public void Initpos(Vector3 movePos, ButtonType buttonType)
    {
        click = true;
        MovePos.x = movePos.x;
        // Keeping the current height limits movement to the horizontal plane.
        MovePos.y = transform.position.y;
        MovePos.z = movePos.z;
        CurType = buttonType;
    }


    /// <summary>
    /// 移动结束 播放动作
    /// </summary>
    private void MoveEnd()
    {
        if (CurType == ButtonType.Type1Button)//吃水
        {
            Animator.SetTrigger("Drink");
        }
        else
        {
            //随机播放一个动画
            if (Random.value > 1f / RandomAnimaName.Length)
            {
                // With n names the chance of an action is 1 - 1/n (4 names give 0.75), and each
                // name is then equally likely. With an empty array, 1f/0 is infinity, so nothing
                // fires.
                Animator.SetTrigger(RandomAnimaName[Random.Range(0, RandomAnimaName.Length)]);
            }
        }
    }
}
