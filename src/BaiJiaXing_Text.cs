/*
 * Writes a string one character per child TextMesh, in child order, and can clear them all.
 */
using UnityEngine;

/// <summary>
/// 百家姓  文字物体脚本
/// </summary>
public class BaiJiaXing_Text : MonoBehaviour
{
    private TextMesh[] TextMesh;

    void Awake()
    {
        TextMesh = GetComponentsInChildren<TextMesh>();
        OnReset();
    }

    public void SetString(string str)
    {
        // There must be at least as many meshes as characters; extra meshes keep their text.
        for (int i = 0; i < str.Length; i++)
        { 
            TextMesh[i].text = str[i].ToString();
        }
    }

    public void OnReset()
    {
        for (int i = 0; i < TextMesh.Length; i++)
        {
            TextMesh[i].text = string.Empty;
        }
    }
}
