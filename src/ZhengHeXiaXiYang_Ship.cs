/*
 * Moves the voyage ship with a NavMeshAgent and handles what happens when it arrives. MovePos sets
 * a destination and starts Move. Move plays a looping sail sound and polls remaining distance. On
 * arrival it marks the target as reached, turns the agent off, opens the trade panel with
 * ShowItemPlane, fades the sound out, and sets CanMove to false. ZhengHePlane sets CanMove back to
 * true when its deal ends. OnReset puts the ship back at its start position.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public class ZhengHeXiaXiYang_Ship : MonoBehaviour
{
    private NavMeshAgent NavMeshAgent;
    private ZhengHePlane ZhengHePlane;
    private AudioSource AudioSource;
    /// <summary>
    /// Position captured in Awake. OnReset returns the ship here.
    /// </summary>
    Vector3 startPos;
    Coroutine move;
    Coroutine sound;
    public ZhengHeXiaXiYang_Target Target
    {
        get; private set;
    }
    /// <summary>
    /// False from arrival until ZhengHePlane.EndDeal. While false, the manager ignores presses and
    /// resets.
    /// </summary>
    public bool CanMove { get; set; }
    private void Awake()
    {
        NavMeshAgent= GetComponent<NavMeshAgent>();
        NavMeshAgent.isStopped = true;
        CanMove = true;
        startPos = transform.position;
    }

    public void MovePos(ZhengHeXiaXiYang_Target target)
    {
        NavMeshAgent.enabled = true;
        // If SetDestination fails, Target and the running coroutine stay as they were and the ship
        // does not move.
        if (NavMeshAgent.SetDestination(target.TargetPos))
        {
            this.Target = target;
            NavMeshAgent.isStopped = false;
            // Restarting the coroutine means only one arrival check runs, even when a new port is
            // chosen mid-voyage.
            if (move!=null)
            {
                StopCoroutine(move);
            }
            move = StartCoroutine(Move(target));
        }
    }

    IEnumerator Move(ZhengHeXiaXiYang_Target target)
    {
        // The looping sound source comes from GameManager on the first move and is reused after
        // that.
        if (AudioSource == null)
        {
            AudioSource = GameManager.Instance.PlaySound(SoundTypeEnum.ZhengHe_ShipMove,AudioType.Loop);
        }
        if (!AudioSource.isPlaying)
        {
            AudioSource.volume = 1;
            AudioSource.Play();
        }
        // Volume is set back to 1 even if it is already playing, which cancels the effect of a
        // fade that was cut short.
        AudioSource.volume = 1;

        // The short wait lets the agent work out its path before remainingDistance is first read.
        yield return new WaitForSeconds(0.1f);
        // Arrival means within 0.5 units of the destination.
        while (NavMeshAgent.remainingDistance >= 0.5f)
        {
            yield return null;
        }
        // The target is marked first, so Arrive is already set when the panel opens.
        target.OnShipArrive();
        OnShipArrive();
    }

    private void OnShipArrive()
    {
        NavMeshAgent.isStopped = true;
        // The agent is turned off so it no longer drives the transform while the ship waits in
        // port.
        this.NavMeshAgent.enabled = false;
        if (this.ZhengHePlane == null)
        {
            this.ZhengHePlane = GameManager.Instance.ShowPlane(UIType.ZhengHeXiaXiYangPlane,string.Empty) as ZhengHePlane;
        }
        this.ZhengHePlane.ShowItemPlane(this);
        StopSound();
        // Cleared after ShowItemPlane has started the deal. EndDeal sets it back to true once the
        // deal is done.
        CanMove = false;
    }

    public void OnReset()
    {
        if (NavMeshAgent.enabled)
        {
            NavMeshAgent.isStopped = true;
        }
        // The agent is disabled before the position is set, so moving back to the start is not
        // undone by the agent.
        this.NavMeshAgent.enabled = false;
        transform.position = startPos;
        // This also stops a running fade. The stopped sound is then brought back to volume 1 by
        // the next Move.
        StopAllCoroutines();
        if (AudioSource)
        {
            AudioSource.Stop();
        }
        CanMove = true;
    }

    void StopSound()
    {
        if (AudioSource == null)
        {
            return;
        }
        if (sound != null)
        {
            StopCoroutine(sound);
        }
        sound = StartCoroutine(SoundStop());
    }

    IEnumerator SoundStop()
    {
        // Lowers the volume by 0.01 each frame, so a fade from 1 takes about 99 frames. Volume is
        // then set back to 1 so the next voyage starts at full volume.
        while (AudioSource.volume > 0.01f)
        {
            AudioSource.volume = Mathf.MoveTowards(AudioSource.volume, 0f, 0.01f);
            yield return null;
        }
        AudioSource.volume = 0f;
        AudioSource.Stop();
        AudioSource.volume = 1;
    }
}
