/*
 * Finds the boy character in the scene and turns each button click into an animation. The button
 * type is cast straight to AnimatorType, so the two enums must match value for value.
 */
using UnityEngine;

public class FuQinHeTaDeErZiMen_ItemManager : IteManager
{
    FuQinHeTaDeErZiMen_Item FuQinHeTaDeErZiMen_Item;
    public FuQinHeTaDeErZiMen_ItemManager(Transform lookat) : base(lookat)
    {
        FuQinHeTaDeErZiMen_Item = lookat.Find("Scene/fqhtdezm_boy@Skin").GetComponent<FuQinHeTaDeErZiMen_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        FuQinHeTaDeErZiMen_Item.ChangeType((AnimatorType)buttonType);
    }
}
