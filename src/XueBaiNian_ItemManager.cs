/*
 * On press, a hit boy or girl item talks and, if it started, the matching picture is shown; on
 * release the picture is hidden.
 */
using UnityEngine;

public class XueBaiNian_ItemManager : IteManager
{
    public XueBaiNian_ItemManager(Transform lookat)
        : base(lookat)
    {
    }
    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            XueBaiNian_Item item = raycastHit.transform.GetComponent<XueBaiNian_Item>();
            if (item)
            {
                // Types other than Type1 and Type2 keep None and an empty path.
                SoundTypeEnum soundTypeEnum = SoundTypeEnum.None;
                string path = string.Empty;
                if (item.ButtonType == ButtonType.Type1Button)
                {
                    soundTypeEnum = SoundTypeEnum.XueBaiNian_Boy;
                    path = "Texture/XueBaiNian_Boy";
                }
                else if (item.ButtonType == ButtonType.Type2Button)
                {
                    soundTypeEnum = SoundTypeEnum.XueBaiNian_Girl;
                    path = "Texture/XueBaiNian_Girl";
                }
                // The picture shows only when the item actually started talking, so a press while
                // it is busy or not idle shows nothing.
                if (item.ChangeType(soundTypeEnum))
                {
                    GameManager.Instance.ShowPicPlane(path,true);

                }
            }
        }
        else
        {
            GameManager.Instance.ShowPicPlane(string.Empty, false);
        }
    }
}
