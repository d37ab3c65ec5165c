/*
 * Marks a clickable surface with the button type that JiuSeLu_ItemManager forwards.
 */
using UnityEngine;

// 给点击的物体组件  给一个点击类型
public class JiuSeLu_ClickItem : MonoBehaviour
{
    public ButtonType ButtonType;

}
