/*
 * Places and animates one figure for the scene's button choices. Each instance compares the
 * pressed button with its own ButtonType to decide whether it takes part. If it does, it moves to
 * a per-action position and rotation and fires the matching animator trigger. Start records the
 * starting pose. OnReset then shows only figures of type Type1 or Type2 and returns them to that
 * pose.
 */
using UnityEngine;

public class HuangXiangWenXi_People : Item
{
    public GameObject[] Props;

    private Vector3 startPos;
    private Vector3 startRotate;

    public Vector3 TeaPos;
    public Vector3 PoundPos;
    public Vector3 WashPos;
    public Vector3 SweepPos;
    public Vector3 PoundRotate;

    private void Start()
    {
        startRotate = transform.eulerAngles;
        // TeaPos takes the starting local position here, so any inspector value is replaced and
        // the tea action returns the figure to where it began.
        TeaPos = transform.localPosition;
        startPos = transform.localPosition;
        OnReset();
    }

    public override void OnReset()
    {
        // Example: a figure whose ButtonType is Type3Button is hidden on reset, while one with
        // Type1Button or Type2Button is shown, repositioned and sent the Reset trigger.
        bool show = ButtonType == ButtonType.Type1Button || ButtonType == ButtonType.Type2Button;
        ShowItem(show);
        if (show)
        {
            SetPositionAndRotation(startPos, startRotate);
            Animator.SetTrigger("Reset");
        }
    }

    public void ChangeType(ButtonType buttonType)
    {
        // Type1 leaves visible false, so props are hidden for the tea pose even though the
        // character shows.
        bool visible = false;
        switch (buttonType)
        {
            case ButtonType.Type1Button:
                // Every figure is shown for this action, whatever its own type.
                ShowItem(true);
                SetPositionAndRotation(TeaPos, startRotate);
                Animator.SetTrigger("TeaButton");
                break;
            case ButtonType.Type2Button:
                // Only figures of type Type2 or Type3 take the wash pose; the others are hidden.
                visible = ButtonType == ButtonType.Type2Button || ButtonType == ButtonType.Type3Button;
                ShowItem(visible);
                if (visible)
                {
                    SetPositionAndRotation(WashPos, PoundRotate);
                    Animator.SetTrigger("WashButton");
                }
                break;
            case ButtonType.Type3Button:
                // Figures of type Type1 or Type3 take the pound pose; a Type2 figure, for example,
                // is hidden.
                visible = ButtonType == ButtonType.Type1Button || ButtonType == ButtonType.Type3Button;
                ShowItem(visible);
                if (visible)
                {
                    SetPositionAndRotation(PoundPos, PoundRotate);
                    Animator.SetTrigger("PoundButton");
                }
                break;
            case ButtonType.Type4Button:
                // Only a Type3 figure sweeps.
                visible = ButtonType == ButtonType.Type3Button;
                ShowItem(visible);
                if (visible)
                {
                    SetPositionAndRotation(SweepPos, startRotate);
                    Animator.SetTrigger("SweepButton");
                }
                break;
            default:
                break;
        }

        // Runs after every case, including default, where visible stays false and the props are
        // hidden.
        SetProps(visible);
    }

    private void SetPositionAndRotation(Vector3 pos, Vector3 rotate)
    {
        transform.localPosition = pos;
        // The position is local but eulerAngles is world space, so the rotations are absolute
        // regardless of the parent.
        transform.eulerAngles = rotate;
    }

    private void SetProps(bool show)
    {
        if (Props != null && Props.Length > 0)
        {
            for (int i = 0; i < Props.Length; i++)
            {
                Props[i].SetActive(show);
            }
        }
    }
}
