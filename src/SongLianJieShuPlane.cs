/*
 * Uses the base tooltip panel's behaviour unchanged for this scene.
 */
using UnityEngine;

public class SongLianJieShuPlane : ItemTooltipPlane
{

}
