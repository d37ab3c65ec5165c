/*
 * Adds nothing to Item; the manager uses it as Desk.
 */
using UnityEngine;

public class HuangXiangWenXi_Item : Item
{

}
