/*
 * Switches the character's animation trigger and hair texture for each type.
 */
using UnityEngine;

public class SongLianJieShu_Item : Item
{
    public Texture2D[] hairPic;
    public SkinnedMeshRenderer hair;
    public override void ChangeType(AnimatorType type)
    {
        string name = string.Empty;
        // Types other than these three leave the name empty.
        switch (type)
        {
            case AnimatorType.Type1:  //灯笼
                name = "Light";
                break;
            case AnimatorType.Type2:  //雪山
                name = "Snow";
                break;
            case AnimatorType.Type3:  //书籍
                name = "Book";
                break;
            default:
                break;
        }
        transform.localRotation = Quaternion.identity;
        // hairPic needs at least two textures: index 1 is used for Snow and index 0 for every
        // other type.
        hair.material.mainTexture = name == "Snow" ? hairPic[1] : hairPic[0];
        Animator.SetTrigger(name);
    }
}
