/*
 * Records the starting position and rotation on Start. StartMove only stops the audio, and OnReset
 * restarts it if it is not playing and puts the object back to that starting pose.
 */
using UnityEngine;

public class ChengMenLiXue_Teacher : Item
{
    public AudioSource AudioSource;

    private Vector3 startPos;
    private Vector3 startRotate;

    private void Start()
    {
        startPos = transform.position;
        startRotate = transform.eulerAngles;
    }

    public void StartMove()
    {
        AudioSource.Stop();
    }

    public override void OnReset()
    {
        if (!AudioSource.isPlaying)
        {
            AudioSource.Play();
        }
        transform.position = startPos;
        transform.eulerAngles = startRotate;
    }
}
