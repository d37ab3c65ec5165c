/*
 * Adds nothing to Item. It lets BingQi_ItemManager find these objects by component type.
 */
using UnityEngine;
using Common;
public class BingQi_Item : Item
{

}
