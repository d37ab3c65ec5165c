/*
 * Swaps the vase texture, using the button type's integer value as the texture index.
 */
using UnityEngine;

public class QingHuaCi_Item : Item
{
    public Texture2D[] texture2Ds;

    public Renderer Renderer;

    public void ChangeType(ButtonType buttonType)
    {
        var index = (int) buttonType;
        Renderer.material.mainTexture = texture2Ds[index];
    }
}
