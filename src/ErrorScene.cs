/*
 * Shows the main plane, then a message box with a load-failure text, through the GameManager
 * singleton at Start.
 */
using UnityEngine;

public class ErrorScene : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GameManager.Instance.ShowPlane(UIType.MainPlane);
        GameManager.Instance.ShowPlane(UIType.MessageBox, "资源丢失，加载课件失败！");
    }

}
