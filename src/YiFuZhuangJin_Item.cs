/*
 * Paintable part that caches its SkinnedMeshRenderer's materials in Awake. ChangeType sets every
 * cached material to one colour and OnReset sets them to white. With no renderer the array stays
 * null and both methods do nothing.
 */
using UnityEngine;

public class YiFuZhuangJin_Item : Item
{

    Material[] materials;


    protected override void Awake()
    {
        SkinnedMeshRenderer SkinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
        if (SkinnedMeshRenderer)
        {
            Debug.Log(SkinnedMeshRenderer);
            materials = SkinnedMeshRenderer.materials;
        }
    }

    public void ChangeType(Color color)
    {
        if (materials != null)
        {
            for (int i = 0; i < materials.Length; i++)
            {
                materials[i].color = color;
            }
        }
    }

    /// <summary>
    /// Multiplies the two colours channel by channel and uses alpha 1; for example, white times
    /// blue gives blue, and red times blue gives black.
    /// </summary>
    Color AddColor(Color ca, Color cb)
    {
        Color color = Color.white;
        color.a = 1;
        float ar = ca.r;
        float ag = ca.g;
        float ab = ca.b;

        float br = cb.r;
        float bg = cb.g;
        float bb = cb.b;



        color.r = ar * br;
        color.g = ag * bg;
        color.b = bb * ab;

        Debug.Log(color);

        return color;
    }

    public override void OnReset()
    {
        if (materials != null)
        {
            for (int i = 0; i < materials.Length; i++)
            {
                materials[i].color = Color.white;
            }
        }
    }
}
