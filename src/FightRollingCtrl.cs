/*
 * Steps the material's main texture offset horizontally through m_row equal frames at m_fps per
 * second; for example, m_row 4 gives offsets 0, 0.25, 0.5 and 0.75, then wraps back to 0.
 */
using UnityEngine;

public class FightRollingCtrl : MonoBehaviour{

    public Material m_mat;

    public float m_row = 1;

    public float m_fps = 5;
  



    private float m_nextUpdateTime;
    private int m_idx;


    private Shader m_shader;

    // Use this for initialization
    void Start()
    {
        m_nextUpdateTime = Time.time;
        m_shader = m_mat.shader;
    }

    // Update is called once per frame
    void Update()
    {

        if (Time.time < m_nextUpdateTime)
        {
            return ;
        }      
        int idx =  m_idx++ %   (int)m_row;
        float x = idx * 1.0f / m_row;

        m_nextUpdateTime += (1.0f / m_fps);

        m_mat.SetTextureOffset("_MainTex", new Vector2(x, 0));
    }
}
