/*
 * Label panel that finds its first child Text on first use, clears it, and fills it with the label
 * passed to InItLablePlane.
 */
using UnityEngine;
using UnityEngine.UI;

public class LablePlane : UIBase
{
    protected Text Text;
    protected override void Awake()
    {
        base.Awake();
    }
    protected override void Start()
    {
        base.Start();
    }
    public override void Eixt()
    {
        base.Eixt();
    }
    public override void Show()
    {
        base.Show();
    }
    public override void InItLablePlane(string lable, Transform parent)
    {
        // The Text is looked up before base runs, so it exists when the label is written.
        GetText();
        base.InItLablePlane(lable, parent);
        Text.text = lable;
    }
    protected void GetText()
    {
        if (Text == null)
        {

            Text = transform.GetComponentInChildren<Text>();
            Text.text = string.Empty;
        }
    }
}
