/*
 * On start, places the object at local (102, 100, 0). iTween then moves it linearly to (52, 50, 0)
 * over 0.5 seconds and back, repeating endlessly.
 */
using UnityEngine;

public class HandSelfMove : MonoBehaviour
{
    private Transform _mTransform;

    void Start()
    {
        _mTransform = transform;
        _mTransform.localPosition = new Vector3(102f, 100f, 0f);
        SelfMove();
    }

    private void SelfMove()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(52f, 50f, 0f), "islocal", true, "time", 0.5f, "easeType", iTween.EaseType.linear, "looptype", "pingPong"));
    }
}
