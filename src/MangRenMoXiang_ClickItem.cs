/*
 * Holds a picture path that the item manager prefixes with "Texture/" and shows when this object
 * is clicked.
 */
using UnityEngine;

public class MangRenMoXiang_ClickItem : MonoBehaviour
{
    public string ClickItemPicPath;

 

}
