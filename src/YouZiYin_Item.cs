/*
 * Item with two behaviours chosen by ButtonType. Type1Button plays the Put animation and hides
 * Cloth PutTime seconds after showing. Other types show or hide through the base and then swap
 * Texture[0] for Texture[1]. Type2Button items start inactive, and OnReset undoes both behaviours.
 */
using UnityEngine;


public class YouZiYin_Item : Item
{
    public Renderer Renderer;

    public Texture2D[] Texture;

    public GameObject Cloth;

    public float PutTime = 2.5f;

    private void Start()
    {
        if (ButtonType == ButtonType.Type2Button)
        {
            gameObject.SetActive(false);
        }
    }

    public override void ShowItem(bool show)
    {
        if (ButtonType == ButtonType.Type1Button)
        {
            if (show)
            {
                Animator.SetTrigger("Put");
            }
            else
            {
                Animator.CrossFade("Idle", 0.1f);
            }
        }
        else
        {
            base.ShowItem(show);
        }

        if (show)
        {
            // Each ShowItem(true) schedules another PutItem; only OnReset cancels them.
            Invoke("PutItem", PutTime);
        }
    }

    private void PutItem()
    {
        if (ButtonType == ButtonType.Type1Button)
        {
            Cloth.SetActive(false);
        }
        else
        {
            Renderer.material.mainTexture = Texture[1];
        }
    }

    public override void OnReset()
    {
        // Cancelling first keeps a pending PutItem from undoing the restore below.
        CancelInvoke();
        ShowItem(false);

        if (ButtonType == ButtonType.Type1Button)
        {
            Cloth.SetActive(true);
        }
        else
        {
            Renderer.material.mainTexture = Texture[0];
        }
    }

}
