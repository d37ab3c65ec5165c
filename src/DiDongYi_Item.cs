/*
 * Switches the model between two poses. Type1 moves it to (0,-6,0) with no rotation, and Type2
 * puts it at the origin with the rotation captured in Awake. Any other button type leaves it
 * unchanged.
 */
using UnityEngine;

public class DiDongYi_Item : Item
{
    public ItemType itemType;
    private Quaternion startRotation;

    protected override void Awake()
    {
        startRotation = transform.rotation;
    }

    public void Show(bool show)
    {
        gameObject.SetActive(show);
    }

    public void ChangeType(ButtonType buttonType)
    {
        switch (buttonType)
        {
            case ButtonType.Type1Button:
                transform.position = new Vector3(0, -6, 0);
                transform.rotation = Quaternion.identity;
                break;
            case ButtonType.Type2Button:
                transform.rotation = startRotation;
                transform.position = Vector3.zero;
                break;
        }
    }
}
