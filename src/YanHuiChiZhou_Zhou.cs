/*
 * Result mesh hidden on Start and on OnReset. SetTexture shows it with textures[index], where the
 * index is the material manager's ZouType value.
 */
using UnityEngine;

public class YanHuiChiZhou_Zhou : MonoBehaviour
{
    public Texture2D[] textures;
    public Renderer Renderer;

    private void Start()
    {
        OnReset();
    }

    public void SetTexture(int index)
    {
        Renderer.gameObject.SetActive(true);
        Renderer.material.mainTexture = textures[index];
    }

    public void OnReset()
    {
        Renderer.gameObject.SetActive(false);
    }
}
