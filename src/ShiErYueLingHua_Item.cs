/*
 * A flip card animated with DOTween. Showing it flips the card face up, then moves it to ShowPos
 * and scales it to Scoal. Hiding returns its position and size, then fires GameManager.Callback.
 * IsClick marks a card already shown, so it is not flipped again and Resetother leaves it
 * disabled.
 */
using UnityEngine;
using DG.Tweening;

public class ShiErYueLingHua_Item : Item {

    public bool IsClick;
    private Vector3 pos;
    private Vector3 rotate;
    public Collider Collider;
    public float Scoal = 5f;
    public Vector3 ShowPos;
    private Tweener flip;

    protected override void Awake()
    {
        base.Awake();
        Collider = GetComponentInChildren<Collider>();
        rotate = transform.localEulerAngles;
        // The starting rotation and position are captured once and used as the rest pose for
        // hiding and reset.
        pos = transform.localPosition;
    }

    public override void ShowItem(bool show)
    {
        if (show)
        {
            if (IsClick)
                return;
            IsClick = true;
            flip = transform.DOLocalRotate(new Vector3(0, 180, 0), 0.5f).OnComplete(delegate() {
                transform.DOLocalMove(ShowPos, 0.3f);
                transform.DOScale(new Vector3(Scoal, Scoal, Scoal), 0.5f);
            });
        }
        else
        {
            // Hiding does not rotate the card back, so it stays face up until OnReset turns it.
            transform.DOLocalMove(pos, 0.3f);
            transform.DOScale(Vector3.one, 0.5f).OnComplete(delegate() {
                GameManager.Instance.Callback();
            });
        }
    }

    public void Resetother()
    {
        if (IsClick)
            return;
        Collider.enabled = true;
    }

    public override void OnReset()
    {
        IsClick = false;
        StopAllCoroutines();
        if (flip != null)
            flip.Kill();
        transform.DOLocalMove(pos, 0.3f);
        // Rotation is restored and the collider re-enabled only after the card has shrunk back.
        transform.DOScale(new Vector3(1, 1, 1), 0.5f).OnComplete(delegate() {
            transform.DOLocalRotate(rotate, 0.5f);
            Collider.enabled = true;
        });
    }
}
