/*
 * Tooltip panel for the BoLangGu scene; it keeps all of ItemTooltipPlane's behaviour unchanged.
 */
using UnityEngine;

public class BoLangGuPlane : ItemTooltipPlane {

}
