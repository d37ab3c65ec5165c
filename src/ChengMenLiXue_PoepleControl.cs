/*
 * Coordinates the timeline, the teacher and the boys. OnStart plays the PlayableDirector and
 * starts the teacher and each boy, and OnClick passes clicks to each boy. OnReset stops the
 * director and resets the boys, then the teacher. The director is also stopped on quit and on
 * destroy.
 */
using UnityEngine;
using UnityEngine.Playables;

public class ChengMenLiXue_PoepleControl : MonoBehaviour
{

    public PlayableDirector PlayableDirector;

    public ChengMenLiXue_Boy[] boys;

    public ChengMenLiXue_Teacher ChengMenLiXue_Teacher;

    public void OnClick()
    {
        for (int i = 0; i < boys.Length; i++)
        {
            boys[i].OnClick();
        }
    }

    public void OnStart()
    {
        PlayableDirector.Play();
        ChengMenLiXue_Teacher.StartMove();
        for (int i = 0; i < boys.Length; i++)
        {
            boys[i].StartMove();
        }
    }

    public void OnReset()
    {
        PlayableDirector.Stop();
        for (int i = 0; i < boys.Length; i++)
        {
            boys[i].OnReset();
        }
        ChengMenLiXue_Teacher.OnReset();
    }


    void OnApplicationQuit()
    {
        if (PlayableDirector)
        {
            PlayableDirector.Stop();
        }
    }

    void OnDestroy()
    {
        if (PlayableDirector)
        {
            PlayableDirector.Stop();
        }
    }
}
