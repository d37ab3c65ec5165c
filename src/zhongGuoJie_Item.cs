/*
 * Adds no members to Item. The ButtonType and ShowItem used on it come from Item.
 */
using UnityEngine;

public class zhongGuoJie_Item : Item
{
    
}
