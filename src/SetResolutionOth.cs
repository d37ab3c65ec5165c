/*
 * Adjusts the orthographic camera size every frame to match the screen's height-to-width ratio.
 */
using UnityEngine;

public class SetResolutionOth : MonoBehaviour
{
    public int Width = 1280; //设计分辨率宽
    public int Height = 720; //设计分辨率高
    public float bili;
    public float size;
    public float Size;
    Camera                  Camera;
    public float curbl;
    public float cz;

    void Start()
    {
        bili = Height / (float)Width;
        Camera = GetComponent<Camera>();
        size = Camera.orthographicSize;
        Size = size;
    }
    void Update()
    {
        curbl = Screen.height / (float)Screen.width;
        cz = curbl - bili;
        // The size grows in proportion to how far the ratio exceeds the design ratio. Example:
        // 720/1280 = 0.5625 and a 1024×768 screen gives 0.75, so a size of 5 becomes 5.9375.
        Size = size + size * cz;
        Camera.orthographicSize = Size;
    }
}
