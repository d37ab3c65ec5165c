/*
 * Turns dragon button presses and scene clicks into dragon behaviour. OnButtonClick hides any open
 * picture, sets the dragon's CanClick flag, and picks its animation. OnItemClick then opens a
 * picture named after the clicked object, but only while that flag is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragonItemManager : IteManager
{
    DragonController Dragon;
    public DragonItemManager(Transform lookat) : base(lookat)
    {
        // The controller is looked up once, from the first DragonController under the look-at
        // transform.
        Dragon = lookat.GetComponentInChildren<DragonController>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
  
        // Clicking on the dragon is enabled for Type3 only. Every other button turns it off.
        Dragon.CanClick = buttonType == ButtonType.Type3Button;
        GameManager.Instance.ShowPicPlane(string.Empty, false);

        // The Type3 button shows the idle dragon, the same as None, but with clicking enabled.
        if (buttonType == ButtonType.None|| buttonType == ButtonType.Type3Button)
        {
            Dragon.ChangeType(AnimatorType.None);
        }
        else if (buttonType == ButtonType.Type1Button)
        {
            Dragon.ChangeType(AnimatorType.Type1);
        }
        else if(buttonType == ButtonType.Type2Button)
        {
            Dragon.ChangeType(AnimatorType.Type2);
        }
    }

    public override void OnItemClick(bool isclick, RaycastHit raycastHit)
    {
        if (!Dragon.CanClick)
        {
            return;
        }
        if (isclick)
        {
            // The picture path is the hit object's name under Texture. For example, a hit on an
            // object named "Wing" opens "Texture/Wing".
            string path = "Texture/" + raycastHit.transform.name;
            GameManager.Instance.ShowPicPlane(path, true);
        }
        else
        {
            // Releasing, or any non-click event, closes the picture again.
            GameManager.Instance.ShowPicPlane(string.Empty, false);
        }
        
    }

    public override void OnReSet()
    {

    }
}
