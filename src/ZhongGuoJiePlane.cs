/*
 * Adds nothing to ItemTooltipPlane, so the panel keeps the base behaviour.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ZhongGuoJiePlane : ItemTooltipPlane
{
    
}
