/*
 * A panel that adds nothing to ItemTooltipPlane.
 */
using UnityEngine;

public class SanZiJingPlane : ItemTooltipPlane {
    
}
