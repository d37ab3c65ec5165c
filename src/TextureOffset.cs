using UnityEngine;

public class TextureOffset : MonoBehaviour {

    // Scrolling text, scrolling on both x and y axis
    // Not so great if texture is not tileable

    // Speed of scroll

    public float mainSpeedU;

    public float mainSpeedV;

    public float bumpSpeedU;

    public float bumpSpeedV;

    // Use a separate material!

    public Material scrollMaterial;
    private float _offset_x;

    /// <summary>
    /// The renderer's material replaces any material assigned in the inspector. Reading it gives
    /// this renderer its own material instance.
    /// </summary>
    void Start () {
        //1.获取材质
        scrollMaterial = GetComponent<Renderer>().material;
        //2.设置偏移
        scrollMaterial.mainTextureOffset = new Vector2(0, 0);

    }

    void Update() {

        if (mainSpeedU != 0 || mainSpeedV != 0)
        {
            // The offset comes from absolute time, not accumulation. At speed 0.1 after 5s it is
            // 0.5. Zero speeds leave the offset untouched.
            GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(Time.time * mainSpeedU, Time.time * mainSpeedV));
            
        }
        if(bumpSpeedU != 0 || bumpSpeedV != 0)
        {
            // The material needs a _BumpMap property for this to have an effect.
            GetComponent<Renderer>().material.SetTextureOffset("_BumpMap", new Vector2(Time.time * bumpSpeedU, Time.time * bumpSpeedV));

        }
    }

}
