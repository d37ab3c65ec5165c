/*
 * Type1Button reveals the image and fires its Animator's "show" trigger; other buttons change
 * nothing, and every call returns false.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

    public class JingZhongBaoGuoPlane : ItemTooltipPlane
    {

        public Image Image;
        public override bool OnItemButtonClick(ButtonType buttonType)
        {
            if (buttonType == ButtonType.Type1Button)
            {
                Image.enabled = true;
                Image.GetComponent<Animator>().SetTrigger("show");
            }
            return false;
        }
    }
