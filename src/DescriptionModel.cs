/*
 * Holds one description entry's text and asset name on top of the shared model fields.
 */
using UnityEngine;

public class DescriptionModel : GameBaseModel
{

	public string desc = string.Empty;

    public string asset = string.Empty;

	public DescriptionModel() { }
}
