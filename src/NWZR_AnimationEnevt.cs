/*
 * ZaYan swaps the renderer's main texture to the entry at the given index in texture2Ds.
 */
using UnityEngine;
using UnityEngine.Events;

public class NWZR_AnimationEnevt : MonoBehaviour
{
    public SkinnedMeshRenderer Renderer;
    public Texture2D[] texture2Ds;
    
    private void ZaYan(int index)
    {
        // Renderer.material gives this renderer its own material instance, so other users of the
        // shared material keep their texture.
        Renderer.material.mainTexture = texture2Ds[index];
    }
}
