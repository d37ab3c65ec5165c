/*
 * Runs the scene's control mode. A Type2 press shows the direction markers, moves the pieces out
 * and enables the click target; any other type undoes this and resets the balls. In control mode a
 * click becomes a world point, which is tested against a ring around the origin and mapped by
 * DiDongYi_DirTool to a compass direction. That direction's marker is then tinted and its ball is
 * sent to the matching piece while the model shakes. The canclick flag and the GameManager bool
 * callback block further clicks until the shake ends.
 */
using DG.Tweening;
using UnityEngine;

public class DiDongYi_ItemManager : IteManager
{
    /// <summary>
    /// The first eight members must keep this order, because DiDongYi_DirTool casts direction
    /// indexes 0 to 7 to this enum. None is returned for a click outside the ring or while clicks
    /// are blocked.
    /// </summary>
    public enum PosType
    {
        East,
        West,
        South,
        North,
        EastNorth,
        EastSouth,
        WestNorth,
        WestSouth,
        None,
    }

    public bool canclick = true;

    private DiDongYi_Dir[] FangWei;
    private DiDongYi_Item ShowItem;
    private GameObject FangWeiGo;
    private DiDongYi_HM[] Item_HM;
    private DiDongYi_LongZhu[] LongZhu;
    private GameObject Effect;
    private bool Contorl;
    private DiDongYi_DirTool Tool;
    private Transform DiDongYi;
    private GameObject ClickItem;

    public DiDongYi_ItemManager(Transform lookat) : base(lookat)
    {
        ClickItem = lookat.Find("ClickIitem").gameObject;
        DiDongYi = lookat.Find("Scene/DiDongYi");
        FangWeiGo = lookat.Find("Scene/DiDongYi/DDY/FangWei").gameObject;
        FangWei = FangWeiGo.GetComponentsInChildren<DiDongYi_Dir>();
        ShowItem = lookat.Find("Scene/DiDongYi").GetComponent<DiDongYi_Item>();
        Item_HM = lookat.Find("Scene/DiDongYi/DDY/HM").GetComponentsInChildren<DiDongYi_HM>();
        LongZhu = lookat.Find("Scene/DiDongYi/DDY/LongZhu").GetComponentsInChildren<DiDongYi_LongZhu>();
        Effect = lookat.Find("Scene/Effect").gameObject;
        Effect.SetActive(false);
        // The tool sits at the origin. Its Start, which builds its direction table and markers,
        // runs after this constructor on a later frame, not here.
        GameObject tool = new GameObject("Tool");
        tool.transform.SetParent(lookat);
        tool.transform.position = Vector3.zero;
        Tool = tool.AddComponent<DiDongYi_DirTool>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        Contorl = buttonType == ButtonType.Type2Button;
        FangWeiGo.SetActive(Contorl);
        foreach (DiDongYi_HM item in Item_HM)
        {
            item.ChangePos(Contorl);
        }
        ShowItem.ChangeType(buttonType);
        if (!Contorl)
        {
            ResetlongZhu();
        }
        ClickItem.SetActive(Contorl);
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (!Contorl)
        {
            return;
        }
        Vector3 touchPos = Input.mousePosition;
        // The screen point is taken 30 units in front of the camera to get a world point.
        touchPos.z = 30;
        GetDir(GameManager.Instance.d3Camera.ScreenToWorldPoint(touchPos));
    }

    private PosType GetDir(Vector3 touchPos)
    {
        // Only x and y count for the ring test. A point closer than 4 or farther than 13 from the
        // origin is ignored: (5,5) at about 7.07 passes, while (2,2) at about 2.83 does not.
        Vector3 smallTouchPos = new Vector3(touchPos.x, touchPos.y);

        float distance = Vector3.Distance(Vector3.zero, smallTouchPos);

        PosType posType = PosType.None;
        if (distance < 4 || distance > 13)
        {
            return posType;
        }
        if (!canclick)
        {
            return posType;
        }
        // From here until the shake completes, the click target is hidden, canclick is false and
        // subscribers are told false, so repeated clicks inside the ring return None.
        ClickItem.SetActive(false);
        canclick = false;
        GameManager.Instance.CallbackBool(false);

        // The shake lasts 7.5 seconds, with strength 0.2 in x and y, vibrato 10 and randomness 90.
        // Its completion callback restores clicking and the click target.
        DiDongYi.DOShakePosition(7.5f, new Vector3(0.2f, 0.2f, 0),10,90)
            .OnComplete(() => 
        {
            canclick = true;
            GameManager.Instance.CallbackBool(true);
            ClickItem.SetActive(true);
        });

        posType = Tool.GetDir(touchPos);
        GetDir(posType);
        return posType;
    }

    /// <summary>
    /// All balls are reset first, and afterwards only the chosen direction's marker stays tinted.
    /// The first piece and the first ball whose PosType matches are paired, and the ball is sent to
    /// that piece's current LongZhuPos.
    /// </summary>
    private void GetDir(PosType posType)
    {
        ResetlongZhu();
        foreach (DiDongYi_Dir item in FangWei)
        {
            if (item.PosType == posType)
            {
                item.OnClick();
            }
            else
            {
                item.OnReset();
            }
        }
        DiDongYi_HM HM = null;
        foreach (DiDongYi_HM item in Item_HM)
        {
            if (posType == item.PosType)
            {
                HM = item;
                break;
            }
        }
        DiDongYi_LongZhu longZhu = null;
        foreach (DiDongYi_LongZhu item in LongZhu)
        {
            if (posType == item.PosType)
            {
                longZhu = item;
                break;
            }
        }
        // Every direction the tool can return needs a matching piece and ball, or one of these
        // references is null and this line throws.
        longZhu.OnClick(HM.LongZhuPos.position);
    }

    private void ResetlongZhu()
    {
        foreach (DiDongYi_LongZhu item in LongZhu)
        {
            item.OnReset();
        }
    }
}
