/*
 * Message box that shows a label with an elastic scale-in and hides itself ShowTime seconds after
 * the latest message.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBox : LablePlane
{
    public float ShowTime;
    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();
    }
    public override void Show()
    {
        base.Show();
        // The box starts at 95% scale and springs back to full size over half a second with an
        // elastic ease.
        transform.localScale = Vector3.one * 0.95f;
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "islocal", true, "easetype", iTween.EaseType.easeOutElastic, "oncompletetarget", gameObject, "oncomplete", "windowStartAnimComplete", "time", .5f));
    }
    public override void Eixt()
    {
        base.Eixt();
        gameObject.SetActive(false);
    }
 
    public override void InItLablePlane(string lable,Transform parent)
    {
        GetText();

        base.InItLablePlane(lable, parent);
        Text.text = lable;
        Show();
        // Cancelling first restarts the timer: with a ShowTime of 3, a second message at 2 seconds
        // keeps the box open until 5 seconds.
        CancelInvoke("Eixt");
        Invoke("Eixt", ShowTime);
    }
}
