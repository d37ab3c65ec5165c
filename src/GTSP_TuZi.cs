/*
 * Runner that follows MovePos like the base class but can fall asleep. While Index >= 2 and its
 * local x is at least -9, a timer runs, and after SleepTime seconds the runner sleeps. Sleeping
 * stops its movement and sounds and shows the touch helper until OnClick wakes it. Its collider is
 * enabled only while Index >= 2. Reaching the last waypoint stops all sounds, fires GameManager
 * Callback and turns it toward the first waypoint.
 */
using UnityEngine;

public class GTSP_TuZi : GTSP_Item
{
    public bool Sleep;
    public GameObject SleepEffect;
    public float SleepTime;
    /// <summary>
    /// Seconds spent moving in the stretch where sleep can happen; it is cleared on sleep, on wake
    /// and on reset.
    /// </summary>
    float timer;

    public AudioSource MoveAudio;
    public AudioSource TanQiAudio;
    public AudioSource SleepAudios;

    BoxCollider BoxCollider;

    protected override void Start()
    {
        base.Start();
        BoxCollider = GetComponent<BoxCollider>();
        SleepEffect.SetActive(false);
    }

    protected override void Move()
    {
        // The animator flags and the collider are updated every frame before the early return, so
        // they also follow state while idle or finished.
        Animator.SetBool("End", End);
        Animator.SetBool("Sleep", Sleep);
        BoxCollider.enabled = Index >= 2;
        if (!IsStart || End)
            return;
        if (Sleep)
        {
            GameManager.Instance.ShowHelper(HelperType.Touch,true);
            if (!SleepAudios.isPlaying)
            {
                MoveAudio.Stop();
                TanQiAudio.Stop();
                SleepAudios.Play();
            }
            return;
        }
        // 0.01 is the arrival tolerance; once within it, the runner moves on to the next waypoint.
        if (Vector3.Distance(transform.position, MovePos[Index].position) > 0.01f)
        {
            transform.LookAt(MovePos[Index]);
            transform.position = Vector3.MoveTowards(transform.position, MovePos[Index].position, Speed * Time.deltaTime);
            if (Index >= 2)
            {
                // The timer only runs once Index >= 2 and the local x position has reached -9.
                if (transform.localPosition.x >= -9)
                {
                    timer += Time.deltaTime;
                }
            }
            // Example: with SleepTime 3, after three seconds of such movement Sleep is set. This
            // frame still moves, and the next frame's sleep branch stops the movement sounds.
            if (timer >= SleepTime)
            {
                StartSleep();
                timer = 0;
            }

            if (!MoveAudio.isPlaying)
            {
                MoveAudio.Play();
            }

            if (!TanQiAudio.isPlaying)
            {
                TanQiAudio.Play();
            }
            if (SleepAudios.isPlaying)
            {
                SleepAudios.Stop();
            }
        }
        else
        {
            // Index >= MovePos.Length marks the finish; LookAt(MovePos[0]) then needs a non-empty
            // MovePos.
            Index++;
            if (Index >= MovePos.Length)
            {
                End = true;
                MoveAudio.Stop();
                SleepAudios.Stop();
                TanQiAudio.Stop();
                GameManager.Instance.Callback();
                transform.LookAt(MovePos[0]);
            }
        }
           
    }

    void StartSleep()
    {
        SleepEffect.SetActive(true);
        Sleep = true;
    }


    public override void OnReset()
    {
        base.OnReset();
        timer = 0;
        Sleep = false;
        SleepEffect.SetActive(false);

        MoveAudio.Stop();
        TanQiAudio.Stop();
        SleepAudios.Stop();
    }

    public void OnClick()
    {
        // Waking clears the timer, so a full SleepTime must pass again before the next sleep.
        timer = 0;
        Sleep = false;
        SleepEffect.SetActive(false);
    }
}
