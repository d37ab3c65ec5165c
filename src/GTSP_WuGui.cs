/*
 * Runner that moves steadily through MovePos with no stops, looping its AudioSource while it
 * moves. At the last waypoint it stops the sound, fires GameManager Callback and faces the first
 * waypoint. Reset also stops the sound.
 */
using UnityEngine;

public class GTSP_WuGui : GTSP_Item
{
    public AudioSource AudioSource;
    protected override void Move()
    {
        // End is sent to the animator every frame, even before the race starts.
        Animator.SetBool("End", End);
        if (!IsStart || End)
            return;
        if (Vector3.Distance(transform.position, MovePos[Index].position) > 0.01f)
        {
            if (!AudioSource.isPlaying)
            {
                AudioSource.Play();
            }
            transform.LookAt(MovePos[Index]);
            transform.position = Vector3.MoveTowards(transform.position, MovePos[Index].position, Speed * Time.deltaTime);
        }
        else
        {
            Index++;
            // Past the last waypoint the run is over; End keeps the early return above from moving
            // it again.
            if (Index >= MovePos.Length)
            {
                End = true;
                AudioSource.Stop();
                GameManager.Instance.Callback();
                transform.LookAt(MovePos[0]);
            }
        }
    }

    public override void OnReset()
    {
        base.OnReset();
        AudioSource.Stop();
    }
}
