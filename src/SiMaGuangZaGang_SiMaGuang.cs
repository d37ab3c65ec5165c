/*
 * Drives the main character: Type1 shows the stone and fires StartShoot, Type2 fires Shoot, and
 * other types do nothing. ThrowOver hides the stone and sets the end rotation.
 */
using UnityEngine;

public class SiMaGuangZaGang_SiMaGuang : Item
{
    public GameObject Stone;
    Quaternion startRotate;
    public Vector3 EndRotate;
    // Start is called before the first frame update
    void Start()
    {
        // The start rotation is captured before OnReset runs, because OnReset restores it.
        startRotate = transform.rotation;
        OnReset();
    }

    public override void ChangeType(AnimatorType type)
    {
        if (type == AnimatorType.Type1)
        {
            Stone.SetActive(true);
            Animator.SetTrigger("StartShoot");
        }
        else if (type == AnimatorType.Type2)
        {
            Animator.SetTrigger("Shoot");
        }
    }

    private void ThrowOver()
    {
        Stone.SetActive(false);
        transform.eulerAngles = EndRotate;
    }

    public override void OnReset()
    {
        Animator.Play("着急动作");
        transform.rotation = startRotate;
        Stone.SetActive(false);
    }
}
