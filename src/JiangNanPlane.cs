/*
 * Uses the base tooltip panel behaviour unchanged and only gives this scene its own component
 * type.
 */
using UnityEngine;

public class JiangNanPlane : ItemTooltipPlane
{

}
