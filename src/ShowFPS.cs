/*
 * Counts frames and, about once per second of real time, writes the average frame rate to
 * "root/FPSText".
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 计算帧数
/// </summary>
public class ShowFPS : MonoBehaviour
{
    private Text FPSText;
    private int fps;
    private int updateCount = 0;
    private float lastUpdateTime = 0f;
    private float updataTime = 1f;

    void Start()
    {
        FPSText = transform.Find("root/FPSText").GetComponent<Text>();
        // Real time is used, so slowing Time.timeScale does not distort the count.
        lastUpdateTime = Time.realtimeSinceStartup;
    }
    void Update()
    {
        updateCount++;
        if (Time.realtimeSinceStartup-lastUpdateTime >= updataTime)
        {
            // Dividing by the actual elapsed time, not by one second, corrects for overshoot.
            // Example: 58 frames in 1.02 s gives 56 after truncation.
            fps =(int)(updateCount / (Time.realtimeSinceStartup-lastUpdateTime));
            lastUpdateTime = Time.realtimeSinceStartup;
            updateCount = 0;
            FPSText.text = "FPS:" + fps;
        }

    }
}
