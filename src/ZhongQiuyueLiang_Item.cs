/*
 * Turns its object about Y to lightAngleList[index - 1] with a linear iTween rotation. The tween
 * time is the angle gap at 50 degrees per second, capped at 2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ZhongQiuyueLiang_Item : Item
{
    public List<float> lightAngleList;

    public void SetLightToAngle(int index)
    {
        float tagetAngle = lightAngleList[index - 1];
        float angle = transform.localEulerAngles.y;
        // localEulerAngles.y lies in 0..360, so 300 becomes -60 before the gap is measured.
        if (angle > 180)
        {
            angle = angle - 360;
        }
        float speed = 50;
        // For example, -60 to 40 is 100 degrees, which takes 2 s; -60 to 90 is 150 degrees, which
        // gives 3 s and is capped to 2.
        float seconds = Mathf.Abs((tagetAngle - angle) / speed);
        if (seconds <= 0)
        {
            return;
        }
        if (seconds > 2)
        {
            seconds = 2;
        }
        // Stopping any earlier tween first keeps it from competing with the new one.
        iTween.Stop(gameObject);
        Hashtable hashtable = new Hashtable();
        hashtable.Add("rotation", new Vector3(0, tagetAngle, 0));
        hashtable.Add("islocal", true);
        hashtable.Add("time", seconds);
        hashtable.Add("easeType", iTween.EaseType.linear);
        hashtable.Add("oncomplete", "AnimationEnd");
        hashtable.Add("oncompletetarget", gameObject);

        iTween.RotateTo(gameObject, hashtable);

    }


}
