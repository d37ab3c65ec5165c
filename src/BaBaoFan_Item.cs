using UnityEngine;

/// <summary>
/// 八宝饭  扇子物体脚本
/// </summary>
public class BaBaoFan_Item : Item
{

}
