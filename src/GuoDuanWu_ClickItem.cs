/*
 * An ingredient that, when clicked, disables its collider, tweens to TargetPos over one second and
 * plays the sound whose enum value is SoundId, returning that AudioSource. Reset kills the tween,
 * turns the collider back on and snaps back to the position recorded in Awake.
 */
using DG.Tweening;
using UnityEngine;

public class GuoDuanWu_ClickItem : MonoBehaviour
{
    public ItemType ItemType;
    public Transform TargetPos;
    public Vector3 startPos;
    BoxCollider BoxCollider;
    public int SoundId;
    private void Awake()
    {
        BoxCollider = GetComponent<BoxCollider>();
        // Awake overwrites startPos, so any value set in the inspector is replaced.
        startPos = transform.position; 
    }
    public void ShowItem(bool show)
    {
        this.gameObject.SetActive(show);
    }

    /// <summary>
    /// Kept so that OnReset can stop a move that is still running before snapping back.
    /// </summary>
    Tweener tweener;
    public AudioSource OnClick()
    {
        if (BoxCollider)
        {
            BoxCollider.enabled = false;
        }
        tweener = transform.DOMove(TargetPos.position,1);
        return GameManager.Instance.PlaySound((SoundTypeEnum)SoundId,AudioType.UI);
    }

    public void OnReset()
    {
        if (BoxCollider)
        {
            BoxCollider.enabled = true;
        }
        if(tweener!=null)
            tweener.Kill();
        transform.position = startPos;
    }
}
