/*
 * Sets the renderer's main texture from Texture2D, indexed by the button value minus one, so value
 * 1 selects element 0.
 */
using UnityEngine;

public class ZhongGuoYing_ShowItem : MonoBehaviour
{
    public Renderer Renderer;
    public Texture DefalteTexture;
    public Texture2D[] Texture2D;
    public void Show(ButtonType buttonType)
    {
        int index = (int)buttonType - 1;
        Renderer.material.mainTexture = Texture2D[index];
    }
}
