/*
 * Component tagged with an ItemType; Show switches its GameObject on or off.
 */
using UnityEngine;

public class ShowItem : MonoBehaviour
{
    public ItemType itemType;

    public virtual void OnReset()
    {
    }

    public virtual void Show(bool show)
    {
        gameObject.SetActive(show);
    }
}
