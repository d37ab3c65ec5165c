using UnityEngine;

/*
 * 曹冲称象
 */

public class ChaoChongChengXiang_ItemButton : ItemButton {

}
