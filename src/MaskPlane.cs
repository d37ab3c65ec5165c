/*
 * Full-screen colour mask: ShowMaskSmooth fades the Image in to full opacity, holds it, fades it
 * out and then deactivates the panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MaskPlane : UIBase
{
    public Image Image;
    protected override void Awake()
    {
    }

    public void ShowMaskSmooth(Color color, float speed, float waitTime)
    {
        // Placing the mask first among its siblings draws it behind the other panels.
        transform.SetAsFirstSibling();
        gameObject.SetActive(true);
        StartCoroutine(PlaySmooth(color, speed, waitTime));
    }
    IEnumerator PlaySmooth(Color color, float speed, float waitTime)
    {
        color.a = 0f;
        while (color.a < 0.99f)
        {
            // Alpha moves by speed per second, so with a speed of 2 each fade takes about half a
            // second. The loops stop near 0.99 and 0.01 and then snap to 1 and 0.
            color.a = Mathf.MoveTowards(color.a, 1f, speed * Time.deltaTime);
            Image.color = color;
            yield return null;
        }
        color.a = 1;
        Image.color = color;
        yield return new WaitForSeconds(waitTime);
        while (color.a > 0.01)
        {
            color.a = Mathf.MoveTowards(color.a, 0f, speed * Time.deltaTime);
            Image.color = color;
            yield return null;
        }
        color.a = 0;
        Image.color = color;

        Eixt();
    }

    public override void Eixt()
    {
        StopAllCoroutines();
        gameObject.SetActive(false);
    }
}
