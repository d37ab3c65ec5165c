/*
 * At start, scales the object by how far the screen's height-to-width ratio is from a; Start
 * always sets a to 0.5625.
 */
using UnityEngine;

public class ShanCunYongHuai_SceneSetting : MonoBehaviour {

    private Vector3 pos;
    public float a;
    public float b;

    void Start()
    {
        a = 0.5625f;
        float Width = Screen.width;
        float Height = Screen.height;
        // For 1920x1080, b = 0.5625 - 0.5625 = 0 and the scale is unchanged. For 2048x1536, b =
        // 0.75 - 0.5625 = 0.1875 and the scale grows by 18.75%.
        b = Height / Width - a;
        this.transform.localScale += this.transform.localScale * b;
    }
}
