/*
 * Runs a ship transformation. It triggers Change, then after time seconds swaps Ship1's texture,
 * hides the second 2D ship and fades in a white mask. One second later it shows the 3D ship and
 * hides the first 2D ship. OnReset cancels this sequence and restores textures, colour,
 * visibility, Idle and the mask.
 */
using System.Collections;
using UnityEngine;

public class ShenBiMaLiang_Controller : Item
{
    public Texture2D[] Texture2Ds;
    public GameObject[] D2Ship;
    public GameObject D3Ship;
    public Renderer[] Ship1;
    public Renderer[] Ship2;
    public float ChangeSpeed = 0.1f;
    public float time = 4.5f;
    private MaskPlane maskPlane;

    protected override void Awake()
    {
        base.Awake();
        // The 3D ship is hidden by zero scale rather than deactivation, and shown by scaling it to
        // one.
        D3Ship.transform.localScale = Vector3.zero;
    }

    public void OnButtonClick()
    {
        StartCoroutine(PlayAnimation());
    }

    private IEnumerator PlayAnimation()
    {
        Animator.SetTrigger("Change");
        yield return new WaitForSeconds(time);
        // Texture2Ds and D2Ship each need at least two entries. Texture index 0 is the reset look
        // and index 1 is the changed look.
        SetRenderTexture(Ship1, Texture2Ds[1]);
        D2Ship[1].gameObject.SetActive(false);
        maskPlane = GameManager.Instance.ShowPlane(UIType.MaskPlane, string.Empty) as MaskPlane;
        maskPlane.ShowMaskSmooth(Color.white, 2f, 1);
        yield return new WaitForSeconds(1f);
        D3Ship.transform.localScale = Vector3.one;
        D2Ship[0].gameObject.SetActive(false);
    }

    public override void OnReset()
    {
        StopAllCoroutines();
        for (var i = 0; i < D2Ship.Length; i++)
        {
            // Turning each 2D ship off and on leaves it active again after the sequence hid it.
            D2Ship[i].SetActive(false);
            D2Ship[i].SetActive(true);
        }
        D3Ship.transform.localScale = Vector3.zero;
        Animator.Play("Idle");
        SetRenderTexture(Ship1, Texture2Ds[0]);
        SetRenderColor(Ship1, Color.white);
        // maskPlane is set only once the sequence reaches the mask step, so a reset before then
        // skips Eixt.
        if (maskPlane)
            maskPlane.Eixt();
    }

    private void SetRenderTexture(Renderer[] renderers, Texture texture)
    {
        foreach (var item in renderers)
        {
            // Renderer.material gives each renderer its own material instance, so other objects
            // sharing the material keep theirs.
            item.material.mainTexture = texture;
        }
    }

    private void SetRenderColor(Renderer[] renderers, Color color)
    {
        foreach (var item in renderers)
        {
            item.material.color = color;
        }
    }
}
