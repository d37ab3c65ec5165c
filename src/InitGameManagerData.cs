/*
 * Hands a scene's chosen lesson, camera and look target to the GameManager and CameraController
 * singletons, then builds that lesson's item manager. Awake does this setup only when
 * GameManager.Instance already exists. It resolves the lesson from the inspector id and copies the
 * scene references into the singletons. Last it calls CreateItemManager, whose switch maps lesson
 * names to manager classes built around lookTarget and passed to GameManager.OnGetDate. Update
 * lets Escape load the scene at build index 1 while no GameManager exists or the app runs in
 * vrmodle. OnDestroy turns the CameraController off and, in vrmodle only, calls GameManager.Clear.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.SceneManagement;

/// <summary>
/// Its Awake must run after GameManager.Instance is set, or the scene is left unconfigured. After
/// Awake the component stays only for Update's Escape handling and OnDestroy's cleanup.
/// </summary>
public class InitGameManagerData : MonoBehaviour
{
    /// <summary>
    /// Hidden from the inspector but still serialized, because it is public. A value saved in the
    /// scene is used as it stands when id is 0; otherwise Awake overwrites it from id.
    /// </summary>
    [HideInInspector]
    public CoursewareName TheCoursewareName;
    /// <summary>
    /// The range only limits the inspector control to 1..104, and nothing here checks the value
    /// again. A value of 0 keeps TheCoursewareName as serialized.
    /// </summary>
    [Range(1, 104)]
    [Header("选择课件")]
    public int id;
    /// <summary>
    /// The same Transform goes both to GameManager.lookTarget and to the constructor of whichever
    /// item manager CreateItemManager picks.
    /// </summary>
    [Space(10)]
    public Transform lookTarget;

    /// <summary>
    /// Must be assigned, because Awake reads its TP_Camera before it writes any singleton field.
    /// </summary>
    public Camera d3Camera;

    /// <summary>
    /// Cached from d3Camera in Awake only to hand it to CameraController.Instance.tpCameraScript.
    /// If the camera has no TP_Camera component, null is what gets passed on.
    /// </summary>
    TP_Camera TP_CameraScript;


    /// <summary>
    /// Unity calls this once when the component loads. The order here is: resolve the lesson id,
    /// fetch the camera component, write the singleton fields, then create the item manager.
    /// </summary>
    void Awake()
    {
        // With no GameManager there is nowhere to store the scene references. The whole setup is
        // skipped and no item manager is made, while Update and OnDestroy test for this case on
        // their own.
        if (GameManager.Instance == null)
        {
            return;
        }
        if (id != 0)
        {
            // This is a plain int-to-enum cast with no validation. An id of 3 gives the
            // CoursewareName member whose value is 3. An id with no matching member still casts,
            // then reaches the switch's default, so no manager is created.
            TheCoursewareName = (CoursewareName)id;
        }
        // This GetComponent call runs before any GameManager field is written, so an unassigned
        // camera stops Awake here with nothing handed over.
        TP_CameraScript =
            d3Camera.GetComponent<TP_Camera>();
        //场景物体信息传送到游戏管理器中
        GameManager.Instance.lookTarget = lookTarget;
        // These writes replace whatever an earlier scene left in GameManager. Its lookTarget,
        // d3Camera and CoursewareName then describe the scene whose Awake ran most recently.
        GameManager.Instance.d3Camera = d3Camera;
        GameManager.Instance.CoursewareName = TheCoursewareName;
        // Gives the camera controller the TP_Camera from the same d3Camera now stored in
        // GameManager, so both singletons refer to one camera.
        CameraController.Instance.tpCameraScript = TP_CameraScript;
        // Called last, so by the time a manager is constructed, GameManager already holds this
        // scene's target, camera and lesson name.
        CreateItemManager();
    }
    /// <summary>
    /// 创建过程管理器
    /// </summary>
    void CreateItemManager()
    {
        // Each case builds one manager type from lookTarget and passes it to
        // GameManager.OnGetDate. A lesson also needs a case here, or it falls into default and
        // gets no manager.
        switch (TheCoursewareName)
        {
            // None makes no OnGetDate call, so GameManager is handed no manager for this scene.
            case CoursewareName.None:
                break;
            case CoursewareName.TheChineseDragon:
                GameManager.Instance.OnGetDate(new DragonItemManager(lookTarget));
                break;
            case CoursewareName.LaoHuBaiShi:
                GameManager.Instance.OnGetDate(new LaoHuBaiShi_ItemManager(lookTarget));
                break;
            case CoursewareName.BaBaoFan:
                GameManager.Instance.OnGetDate(new BaBaoFan_ItemManager(lookTarget));
                break;
            case CoursewareName.ShenQiDeZhongCaoYao:
                GameManager.Instance.OnGetDate(new ShenQiDeZhongCaoYao_ItemManager(lookTarget));
                break;
            case CoursewareName.Cao:
                GameManager.Instance.OnGetDate(new Cao_ItemManager(lookTarget));
                 break;
            case CoursewareName.DengGuanQueLou:
                GameManager.Instance.OnGetDate(new DGQL_ItemManager(lookTarget));
                 break;
            case CoursewareName.GuiTuSaiPao:
                GameManager.Instance.OnGetDate(new GTSP_ItemManager(lookTarget));
                 break;
            case CoursewareName.HouYiSheRi:
                GameManager.Instance.OnGetDate(new HYSR_ItemManager(lookTarget));
                 break;
            case CoursewareName.LiuChiXiang:
                GameManager.Instance.OnGetDate(new LCX_ItemManager(lookTarget));
                 break;
            case CoursewareName.SiMaGuang1:
                GameManager.Instance.OnGetDate(new SMG1_ItemManager(lookTarget));
                 break;
            case CoursewareName.NvWaZaoRen:
                GameManager.Instance.OnGetDate(new NWZR_ItemManager(lookTarget));
                 break;
            case CoursewareName.PanGu:
                GameManager.Instance.OnGetDate(new PanGu_ItemManager(lookTarget));
                 break;
            case CoursewareName.JinFuTouYinFuTou:
                GameManager.Instance.OnGetDate(new JinFuTu_ItemManager(lookTarget));
                 break;
            case CoursewareName.ShiErShengXiao:
                GameManager.Instance.OnGetDate(new ShiErShengXiao_ItemManager(lookTarget));
                 break;
            case CoursewareName.XiaoLiYuYueLongMen:
                GameManager.Instance.OnGetDate(new XiaoLiYu_ItemManager(lookTarget));
                 break;
            case CoursewareName.XueZuoXiaoZhongYi:
                GameManager.Instance.OnGetDate(new XiaoZhongYi_ItemManager(lookTarget));
                 break;
            case CoursewareName.XueBaiNian:
                GameManager.Instance.OnGetDate(new XueBaiNian_ItemManager(lookTarget));
                 break;
            case CoursewareName.ZiLuRanBu:
                GameManager.Instance.OnGetDate(new ZiLuRanBu_ItemManager(lookTarget));
                 break;
            case CoursewareName.MinNong:
                GameManager.Instance.OnGetDate(new MinNong_ItemManager(lookTarget));
                 break;
            case CoursewareName.BaiNiaoChaoFeng:
                GameManager.Instance.OnGetDate(new BaiNiaoChaoFeng_ItemManager(lookTarget));
                 break;
            case CoursewareName.HuoBaJie:
                GameManager.Instance.OnGetDate(new HuoBaJie_ItemManager(lookTarget));
                 break;
            case CoursewareName.QingHuaCi:
                GameManager.Instance.OnGetDate(new QingHuaCi_ItemManager(lookTarget));
                 break;
            case CoursewareName.SunWuKong:
                GameManager.Instance.OnGetDate(new SunWuKong_ItemManager(lookTarget));
                 break;
            case CoursewareName.YongE:
                // Not every class here follows the _ItemManager spelling, so each case must name
                // its class exactly as that class is declared.
                GameManager.Instance.OnGetDate(new YongE_ItemMamager(lookTarget));
                 break;
            case CoursewareName.HouZiLaoYue:
                GameManager.Instance.OnGetDate(new HouZiLaoYue_ItemManager(lookTarget));
                 break;
            case CoursewareName.MeiHua:
                GameManager.Instance.OnGetDate(new MeiHua_ItemManager(lookTarget));
                 break;
            case CoursewareName.BaiJiaXing:
                GameManager.Instance.OnGetDate(new BaiJiaXing_ItemManager(lookTarget));
                 break;
            case CoursewareName.DuiChengDeBeiJingCheng:
                GameManager.Instance.OnGetDate(new DuiChengDeBeiJingCheng_ItemManager(lookTarget));
                 break;
            case CoursewareName.GuoGuoQuQu:
                GameManager.Instance.OnGetDate(new GuoGuoQuQu_ItemManager(lookTarget));
                 break;
            case CoursewareName.GuoNianLa:
                GameManager.Instance.OnGetDate(new GuoNianLa_ItemManager(lookTarget));
                 break;
            case CoursewareName.HouZiXueYang:
                GameManager.Instance.OnGetDate(new HuoZiXueYang_ItemManager(lookTarget));
                 break;
            case CoursewareName.HuaMuLan:
                GameManager.Instance.OnGetDate(new HuaMuLan_ItemManager(lookTarget));
                 break;
            case CoursewareName.JingYeSi:
                GameManager.Instance.OnGetDate(new JingYeSi_ItmManager(lookTarget));
                 break;
            case CoursewareName.kongRongRangLi:
                GameManager.Instance.OnGetDate(new KongRongRangLi_ItemManager(lookTarget));
                 break;
            case CoursewareName.SanGeHeShang:
                GameManager.Instance.OnGetDate(new SanGeHeShang_ItemManager(lookTarget));
                 break;
            case CoursewareName.YanErDaoLing:
                GameManager.Instance.OnGetDate(new YanErDaoLing_ItemManager(lookTarget));
                 break;
            case CoursewareName.DaYuZhiShui:
                GameManager.Instance.OnGetDate(new DaYuZhiShui_ItemManager(lookTarget));
                 break;
            case CoursewareName.BaoJiaoZi:
                GameManager.Instance.OnGetDate(new BaoJiaoZi_ItemManager(lookTarget));
                 break;
            case CoursewareName.FuQinHeTaDeErZiMen:
                GameManager.Instance.OnGetDate(new FuQinHeTaDeErZiMen_ItemManager(lookTarget));
                 break;
            case CoursewareName.ShuJiuGe:
                GameManager.Instance.OnGetDate(new ShuJiuGe_ItemManager(lookTarget));
                 break;
            case CoursewareName.ZhongQiuYueLiang:
                GameManager.Instance.OnGetDate(new ZhongQiuYueLiang_ItemManger(lookTarget));
                 break;
            case CoursewareName.SiMaGuangZaGang:
                GameManager.Instance.OnGetDate(new SiMaGuangZaGang_ItemManager(lookTarget));
                break;
            case CoursewareName.TianAnMen:
                GameManager.Instance.OnGetDate(new TianAnMen_ItemManager(lookTarget));
                break;
            case CoursewareName.FengChuiCheLun:
                GameManager.Instance.OnGetDate(new FengChuiCheLun_ItemManager(lookTarget));
                break;
            case CoursewareName.ZuanMuQuHuo:
                GameManager.Instance.OnGetDate(new ZuanMuQuHuo_ItemManager(lookTarget));
                break;
            case CoursewareName.XiaoChaHu:
                GameManager.Instance.OnGetDate(new XiaoChahu_ItemManager(lookTarget));
                break;
            case CoursewareName.SiChouZhiLu:
                GameManager.Instance.OnGetDate(new SiChouZhiLu_ItemManager(lookTarget));
                break;
            case CoursewareName.ZhengHeXiaXiYang:
                GameManager.Instance.OnGetDate(new ZhengHeXiaXiYang_ItemManager(lookTarget));
                break;
            case CoursewareName.GuoChunJie:
                GameManager.Instance.OnGetDate(new GuoChunJie_ItemManager(lookTarget));
                break;
            case CoursewareName.TouLaiDeLuoGu:
                GameManager.Instance.OnGetDate(new TouLaiDeLuoGu_ItemManager(lookTarget));
                break;
            case CoursewareName.SongLianJieShu:
                GameManager.Instance.OnGetDate(new SongLianJieShu_ItemManager(lookTarget));
                break;
            case CoursewareName.RiYueTan:
                GameManager.Instance.OnGetDate(new RiYueTan_ItemManager(lookTarget));
                break;
            case CoursewareName.CanBaoBao:
                GameManager.Instance.OnGetDate(new CanBaoBao_ItemManager(lookTarget));
                break;
            case CoursewareName.GuoDuanWu:
                GameManager.Instance.OnGetDate(new GuoDuanWu_ItemManager(lookTarget));
                break;
            case CoursewareName.ZhongHuaWuShu:
                GameManager.Instance.OnGetDate(new ZhongHuaWusShu_ItemManager(lookTarget));
                break;
            case CoursewareName.ZengZiShaZhu:
                GameManager.Instance.OnGetDate(new ZengZiShaZhu_ItemManager(lookTarget));
                break;
            case CoursewareName.JianChuangHua:
                GameManager.Instance.OnGetDate(new JianChuangHua_ItemManager(lookTarget));
                break;
            case CoursewareName.ZhongGuoYing:
                GameManager.Instance.OnGetDate(new ZhongGuoYing_ItemManager(lookTarget));
                break;
            case CoursewareName.XiaoKeDou:
                GameManager.Instance.OnGetDate(new XiaoKeDou_ItemManager(lookTarget));
                break;
            case CoursewareName.JiangNan:
                GameManager.Instance.OnGetDate(new JiangNan_ItemManager(lookTarget));
                break;
            case CoursewareName.HuangXiangWenXi:
                GameManager.Instance.OnGetDate(new HuangXiangWenXi_ItemManager(lookTarget));
                break;
            case CoursewareName.QingMingJie:
                GameManager.Instance.OnGetDate(new QingMingJie_ItemManager(lookTarget));
                break;
            case CoursewareName.JueJu:
                GameManager.Instance.OnGetDate(new JueJu_ItemManager(lookTarget));
                break;
            case CoursewareName.ShiErYueLingHua:
                GameManager.Instance.OnGetDate(new ShiErYueLingHua_ItemManager(lookTarget));
                break;
            case CoursewareName.JingZhongBaoGuo:
                GameManager.Instance.OnGetDate(new JingZhongBaoGuo_ItemManager(lookTarget));
                break;
            case CoursewareName.ZhengChengGong:
                GameManager.Instance.OnGetDate(new ZhengChengGong_ItemManager(lookTarget));
                break;
            case CoursewareName.CangJiZaiZi:
                GameManager.Instance.OnGetDate(new CangJiZaoZi_ItemManager(lookTarget));
                break;
            case CoursewareName.FengHuoXiZhuHou:
                GameManager.Instance.OnGetDate(new FengHuoXiZhuHou_ItemManager(lookTarget));
                break;
            case CoursewareName.HuaiSuXieZi:
                GameManager.Instance.OnGetDate(new HuaiSuXieZi_ItemManager(lookTarget));
                break;
            case CoursewareName.ChengMenLiXue:
                GameManager.Instance.OnGetDate(new ChengMenLiXue_ItemManager(lookTarget));
                break;
            case CoursewareName.SanZiJing:
                GameManager.Instance.OnGetDate(new SanZiJing_ItemManager(lookTarget));
                break;
            case CoursewareName.QuYuanBeiMi:
                GameManager.Instance.OnGetDate(new QuYuanBeiMi_ItemManager(lookTarget));
                break;
            case CoursewareName.FangYanHua:
                GameManager.Instance.OnGetDate(new FangYanHua_ItemManager(lookTarget));
                break;
            case CoursewareName.ShanCunYongHuai:
                GameManager.Instance.OnGetDate(new ShanCunYongHuai_ItemManager(lookTarget));
                break;
            case CoursewareName.HuaSheTianZu:
                GameManager.Instance.OnGetDate(new HuaSheTianZu_ItemManager(lookTarget));
                break;
            case CoursewareName.FuJingQingZui:
                GameManager.Instance.OnGetDate(new FuJingQingZui_ItemManager(lookTarget));
                break;
            case CoursewareName.YanHuiChiZhou:
                GameManager.Instance.OnGetDate(new YanHuiChiZhou_ItemManager(lookTarget));
                break;
            case CoursewareName.DoDongYi:
                GameManager.Instance.OnGetDate(new DiDongYi_ItemManager(lookTarget));
                break;
            case CoursewareName.LaoShuJiaNv:
                GameManager.Instance.OnGetDate(new LaoShuJiaNv_ItemManager(lookTarget));
                break;
            case CoursewareName.BoLangGu:
                GameManager.Instance.OnGetDate(new BoLangGu_ItemManager(lookTarget));
                break;
            case CoursewareName.YiFuZhuangJin:
                GameManager.Instance.OnGetDate(new YiFuZhuangJIn_ItemManager(lookTarget));
                break;
            case CoursewareName.JingZhe:
                GameManager.Instance.OnGetDate(new JingZhe_ItemManager(lookTarget));
                break;
            case CoursewareName.PaChangCheng:
                GameManager.Instance.OnGetDate(new PaChangCheng_ItemManager(lookTarget));
                break;
            case CoursewareName.BingQi:
                GameManager.Instance.OnGetDate(new BingQi_ItemManager(lookTarget));
                break;
            case CoursewareName.Niao:
                GameManager.Instance.OnGetDate(new Niao_ItemManager(lookTarget));
                break;
            case CoursewareName.SaiLongZhou:
                GameManager.Instance.OnGetDate(new SaiLongZhou_ItemManager(lookTarget));
                break;
            case CoursewareName.CaoChongChengXiang:
                GameManager.Instance.OnGetDate(new CaoChongChengXiang_ItemManager(lookTarget));
                break;
            case CoursewareName.Feng:
                GameManager.Instance.OnGetDate(new Feng_ItemManager(lookTarget));
                break;
            case CoursewareName.BaoZheng:
                GameManager.Instance.OnGetDate(new BaoZheng_Itemmanager(lookTarget));
                break;
            case CoursewareName.YouZiYin:
                GameManager.Instance.OnGetDate(new YouZiYin_ItemManager(lookTarget));
                break;
            case CoursewareName.ShenBiMaLiang:
                GameManager.Instance.OnGetDate(new ShenBiMaLiang_ItemManager(lookTarget));
                break;
            case CoursewareName.BaMiaoZhuZhang:
                GameManager.Instance.OnGetDate(new BaMiaoZhuZhang_ItemManager(lookTarget));
                break;
            case CoursewareName.ZuoJingGuanTian:
                GameManager.Instance.OnGetDate(new ZuoJingGuanTian_ItemManager(lookTarget));
                break;
            case CoursewareName.MangRenMoXiang:
                GameManager.Instance.OnGetDate(new MangRenMoXiang_ItemManager(lookTarget));
                break;
            case CoursewareName.BingMaYong:
                GameManager.Instance.OnGetDate(new BingMaYong_ItemManager(lookTarget));
                break;
            case CoursewareName.JiuSeLu:
                GameManager.Instance.OnGetDate(new JiuSeLu_ItemManager(lookTarget));
                break;
            case CoursewareName.ShuiMoXiaHe:
                GameManager.Instance.OnGetDate(new ShuiMoXiaHe_ItemManager(lookTarget));
                break;
            case CoursewareName.LanYuChongShu:
                GameManager.Instance.OnGetDate(new LanYuChongShu_ItemManager(lookTarget));
                break;
            case CoursewareName.ZhongGuoJie:
                GameManager.Instance.OnGetDate(new ZhongGuoJie_ItemManager(lookTarget));
                break;
            case CoursewareName.CaiDengMi:
                GameManager.Instance.OnGetDate(new CaiDengMi_ItemManager(lookTarget));
                break;
            // TieNianHua gets its own manager; the display lessons get an empty one, so no earlier lesson's manager stays.
            case CoursewareName.TieNianHua:
                GameManager.Instance.OnGetDate(new TieNianHua_ItemManager(lookTarget));
                break;
            case CoursewareName.ZhongGuoHong:
                // Each of these three cases builds a fresh NullItemManager; they do not share one
                // instance.
                GameManager.Instance.OnGetDate(new NullItemManager(lookTarget));
                break;
            case CoursewareName.JingJuLianPu:
                GameManager.Instance.OnGetDate(new NullItemManager(lookTarget));
                break;
            case CoursewareName.WuGangFaGui:
                GameManager.Instance.OnGetDate(new NullItemManager(lookTarget));
                break;
            // Enum values without a case land here, including casts of ids with no matching
            // member. They make no OnGetDate call.
            default:
                break;
        }
    }


    /// <summary>
    /// Polled every frame. The key handling below applies only when GameManager is missing or in
    /// vrmodle; in any other run mode this method does nothing.
    /// </summary>
    void Update()
    {
        // The null test comes first, so appRunModle is read only when a GameManager exists.
        if (GameManager.Instance == null || GameManager.Instance.appRunModle == AppRunModle.vrmodle)
        {

            // The && test relies on the instance converting to bool, which is true only when it
            // exists. A middle mouse press on this frame skips the Escape check for that frame, so
            // pressing both at once does not leave the scene.
            if (GameManager.Instance && Input.GetKeyDown(KeyCode.Mouse2))
            {
                return;
            }

            // GetKeyDown is true only on the frame the key goes down, so holding Escape loads the
            // scene once rather than on every frame.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Loads build index 1 in single mode, which unloads the current scene along with
                // this component and runs OnDestroy below.
                SceneManager.LoadScene(1);
            }
        }

    }


    /// <summary>
    /// Runs when the scene unloads or the object is destroyed, even if Awake returned early, which
    /// is why both singletons are tested for presence here.
    /// </summary>
    private void OnDestroy()
    {
        // Disables the shared controller rather than destroying it. It stays disabled until other
        // code sets enabled back to true; nothing in this file does.
        if(CameraController.Instance)
        CameraController.Instance.enabled = false;

        // Clear is called only in vrmodle. In other modes GameManager keeps what Awake wrote,
        // including the d3Camera and lookTarget of the scene being unloaded.
        if (GameManager.Instance && GameManager.Instance.appRunModle==AppRunModle.vrmodle)
        {
           // Runs after CameraController has been disabled, so the controller is already off when
           // GameManager.Clear is called.
           GameManager.Instance.Clear();

        }
    }

}
