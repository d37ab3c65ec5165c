/*
 * Marks one compass direction. Start caches the renderer, OnClick tints its material with
 * ClickColor, and OnReset sets it back to white.
 */
using UnityEngine;

public class DiDongYi_Dir : MonoBehaviour {

    public DiDongYi_ItemManager.PosType PosType;

    public Color ClickColor;

    private MeshRenderer MeshRenderer;

	void Start ()
    {
        MeshRenderer = GetComponent<MeshRenderer>();
	}

    public void OnClick()
    {
        MeshRenderer.material.color = ClickColor;
    }

    public void OnReset()
    {
        MeshRenderer.material.color = Color.white;
    }
}
