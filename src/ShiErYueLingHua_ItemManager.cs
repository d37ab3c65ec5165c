/*
 * Runs the card game. A click on a card disables every card's collider, plays the card sound
 * followed by that card's own sound, and flips it. A non-click closes the open card, and that
 * card's hide tween fires Callback so ResetOtherCard re-enables the cards not yet opened. All
 * input is ignored while the sounds play.
 */
using UnityEngine;

public class ShiErYueLingHua_ItemManager : IteManager
{
    private ShiErYueLingHua_Item Card;
    private ShiErYueLingHua_Item[] Cards;
    private AudioSource AudioSource;

    public ShiErYueLingHua_ItemManager(Transform lookat) : base(lookat)
    {
        Cards = lookat.Find("Item").GetComponentsInChildren<ShiErYueLingHua_Item>();
        // ResetOtherCard is registered here and removed in OnDestroy.
        GameManager.Instance.Callback += ResetOtherCard;
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        // Clicks and releases are both blocked until the sounds end, so a card cannot be closed
        // mid-song.
        if (AudioSource != null && AudioSource.isPlaying)
            return;
        if (isClick)
        {
            // A click on an object without the card component passes null, which closes the open
            // card just as a release does.
            OnItemClick(raycastHit.transform.GetComponent<ShiErYueLingHua_Item>());
        }
        else
            OnItemClick(null);
    }

    public void OnItemClick(ShiErYueLingHua_Item card)
    {
        if (card == null)
        {
            if (Card != null)
            {
                Card.ShowItem(false);
                Card = null;
            }
        }
        else if (card != null)
        {
            foreach (var item in Cards)
            {
                item.Collider.enabled = false;
            }
            // The card's own sound is found by adding its ButtonType value to the value of
            // BGM_ShiErYueLingHua.
            AudioSource = GameManager.Instance.PlaySongSound(true, SoundTypeEnum.ShiErYueLingHua_Card, (SoundTypeEnum)(card.ButtonType + (int)SoundTypeEnum.BGM_ShiErYueLingHua));
            card.ShowItem(true);
            Card = card;
        }
    }

    public void ResetOtherCard()
    {
        foreach (var item in Cards)
        {
            item.Resetother();
        }
    }

    public override void OnReSet()
    {
        foreach (var item in Cards)
        {
            item.OnReset();
        }
        Card = null;
        // Stops the song channel only while the last card sound source still exists.
        if (AudioSource)
            GameManager.Instance.StopAudio(AudioType.Song);
    }

    public override void OnDestroy()
    {
        // The Instance check skips unsubscribing when the GameManager is already destroyed.
        if(GameManager.Instance && GameManager.Instance.Callback != null)
            GameManager.Instance.Callback -= ResetOtherCard;
    }
}
