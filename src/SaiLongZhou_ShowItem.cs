/*
 * Adds nothing to ShowItem; the type lets the race manager find scenes.
 */
using UnityEngine;

public class SaiLongZhou_ShowItem : ShowItem
{
}
