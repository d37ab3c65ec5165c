/// <summary>
/// 课件名称枚举
/// </summary>
public enum CoursewareName
{
    /// <summary>
    /// 无
    /// </summary>
    None = 0,

    /// <summary>
    /// 那一条龙   1
    /// </summary>
    TheChineseDragon = 1,

    /// <summary>
    /// 老虎和白狮子  2
    /// </summary>
    LaoHuBaiShi = 2,

    /// <summary>
    /// 八宝饭   3
    /// </summary>
    BaBaoFan = 3,

    /// <summary>
    /// 神奇的中草药   4
    /// </summary>
    ShenQiDeZhongCaoYao = 4,

    /// <summary>
    /// 操场  5
    /// </summary>
    Cao = 5,

    /// <summary>
    /// 登管雀楼  6
    /// </summary>
    DengGuanQueLou = 6,

    /// <summary>
    /// 龟兔赛跑   7
    /// </summary>
    GuiTuSaiPao = 7,

    /// <summary>
    /// 后误射日  8
    /// </summary>
    HouYiSheRi = 8,

    /// <summary>
    /// 六尺巷  9
    /// </summary>
    LiuChiXiang = 9,

    /// <summary>
    /// 司马光  10
    /// </summary>
    SiMaGuang1 = 10,

    /// <summary>
    /// 女娲造人  11
    /// </summary>
    NvWaZaoRen = 11,

    /// <summary>
    /// 盘古  12
    /// </summary>
    PanGu = 12,

    /// <summary>
    /// 唧夫偷引夫偷  13
    /// </summary>
    JinFuTouYinFuTou = 13,

    /// <summary>
    /// 十二生肖  14
    /// </summary>
    ShiErShengXiao = 14,

    /// <summary>
    /// 铁年花   15
    /// </summary>
    TieNianHua = 15,

    /// <summary>
    /// 晓丽鱼跃龙门  16
    /// </summary>
    XiaoLiYuYueLongMen = 16,

    /// <summary>
    /// 学做小中医  17
    /// </summary>
    XueZuoXiaoZhongYi = 17,

    /// <summary>
    /// 学拜年  18
    /// </summary>
    XueBaiNian = 18,

    /// <summary>
    /// 子路让马  19
    /// </summary>
    ZiLuRanBu = 19,

    /// <summary>
    /// 伅农  20
    /// </summary>
    MinNong = 20,

    /// <summary>
    /// 中国红  21
    /// </summary>
    ZhongGuoHong = 21,

    /// <summary>
    /// 百脔朝凤  22
    /// </summary>
    BaiNiaoChaoFeng = 22,

    /// <summary>
    /// 霍玷 23
    /// </summary>
    HuoBaJie = 23,

    /// <summary>
    /// 京剧脸谱  24
    /// </summary>
    JingJuLianPu = 24,

    /// <summary>
    /// 青花瓷  25
    /// </summary>
    QingHuaCi = 25,

    /// <summary>
    /// 孙悟空大闹天宫  26
    /// </summary>
    SunWuKong = 26,

    /// <summary>
    /// 俑俑  27
    /// </summary>
    YongE = 27,

    /// <summary>
    /// 五纲法规  28
    /// </summary>
    WuGangFaGui = 28,

    /// <summary>
    /// 猴姑姥越  29
    /// </summary>
    HouZiLaoYue = 29,

    /// <summary>
    /// 梅花  30
    /// </summary>
    MeiHua = 30,

    /// <summary>
    /// 百家姓  31
    /// </summary>
    BaiJiaXing = 31,

    /// <summary>
    /// 对成的蓝京戏  32
    /// </summary>
    DuiChengDeBeiJingCheng = 32,

    /// <summary>
    /// 果果趣趁  33
    /// </summary>
    GuoGuoQuQu = 33,

    /// <summary>
    /// 过年呐  34
    /// </summary>
    GuoNianLa = 34,

    /// <summary>
    /// 猴姐薛杨  35
    /// </summary>
    HouZiXueYang = 35,

    /// <summary>
    /// 花木兰   36
    /// </summary>
    HuaMuLan = 36,

    /// <summary>
    /// 景耶司   37
    /// </summary>
    JingYeSi = 37,

    /// <summary>
    /// 孔融让梨  38
    /// </summary>
    kongRongRangLi = 38,

    /// <summary>
    /// 三个和尚   39
    /// </summary>
    SanGeHeShang = 39,

    /// <summary>
    /// 园二道凌  40
    /// </summary>
    YanErDaoLing = 40,

    /// <summary>
    /// 大禹治水  41
    /// </summary>
    DaYuZhiShui = 41,

    /// <summary>
    /// 包饺子  42
    /// </summary>
    BaoJiaoZi = 42,

    /// <summary>
    /// 父亲和他的儿子们   43
    /// </summary>
    FuQinHeTaDeErZiMen = 43,

    /// <summary>
    /// 数九歌 44
    /// </summary>
    ShuJiuGe = 44,

    /// <summary>
    /// 中秋月亮  45
    /// </summary>
    ZhongQiuYueLiang = 45,

    /// <summary>
    /// 司马广博缸  46
    /// </summary>
    SiMaGuangZaGang = 46,

    /// <summary>
    /// 天安门   47
    /// </summary>
    TianAnMen = 47,

    /// <summary>
    /// 风吹测轮  48
    /// </summary>
    FengChuiCheLun = 48,

    /// <summary>
    /// 钻木取火  49
    /// </summary>
    ZuanMuQuHuo = 49,

    /// <summary>
    /// 小茶壶  50
    /// </summary>
    XiaoChaHu = 50,

    /// <summary>
    /// 丝绸之路   51
    /// </summary>
    SiChouZhiLu = 51,

    /// <summary>
    /// 郑和下西洋   52
    /// </summary>
    ZhengHeXiaXiYang = 52,

    /// <summary>
    /// 过春节   53
    /// </summary>
    GuoChunJie = 53,

    /// <summary>
    /// 投来的骆驼  54
    /// </summary>
    TouLaiDeLuoGu = 54,

    /// <summary>
    /// 送连结束  55
    /// </summary>
    SongLianJieShu = 55,

    /// <summary>
    /// 日月潭  56
    /// </summary>
    RiYueTan = 56,

    /// <summary>
    /// 蚕宝宝  57
    /// </summary>
    CanBaoBao = 57,

    /// <summary>
    /// 过端午   58
    /// </summary>
    GuoDuanWu = 58,

    /// <summary>
    /// 中华武术  59
    /// </summary>
    ZhongHuaWuShu = 59,

    /// <summary>
    /// 增子肖柱 60
    /// </summary>
    ZengZiShaZhu = 60,

    /// <summary>
    /// 剪窗花   61
    /// </summary>
    JianChuangHua = 61,

    /// <summary>
    /// 中国影  62
    /// </summary>
    ZhongGuoYing = 62,

    /// <summary>
    /// 小蝌蚪找妈妈  63
    /// </summary>
    XiaoKeDou = 63,

    /// <summary>
    /// 江南 64
    /// </summary>
    JiangNan = 64,

    /// <summary>
    /// 黄香温席   65
    /// </summary>
    HuangXiangWenXi = 65,

    /// <summary>
    /// 清明节  66
    /// </summary>
    QingMingJie = 66,

    /// <summary>
    /// 桔桔  67
    /// </summary>
    JueJu = 67,

    /// <summary>
    /// 十二月令画  68
    /// </summary>
    ShiErYueLingHua = 68,

    /// <summary>
    /// 京中宝国   69
    /// </summary>
    JingZhongBaoGuo = 69,

    /// <summary>
    /// 郑成用   70
    /// </summary>
    ZhengChengGong = 70,

    /// <summary>
    /// 仓颉在字   71
    /// </summary>
    CangJiZaiZi = 71,

    /// <summary>
    /// 蜂火戏诸侯   72
    /// </summary>
    FengHuoXiZhuHou = 72,

    /// <summary>
    /// 怀素谢字   73
    /// </summary>
    HuaiSuXieZi = 73,

    /// <summary>
    /// 程门立雪   74
    /// </summary>
    ChengMenLiXue = 74,

    /// <summary>
    /// 三字经  75
    /// </summary>
    SanZiJing = 75,

    /// <summary>
    /// 屈原被黄  76
    /// </summary>
    QuYuanBeiMi = 76,

    /// <summary>
    /// 反演画   77
    /// </summary>
    FangYanHua = 77,

    /// <summary>
    /// 山村永怀  78
    /// </summary>
    ShanCunYongHuai = 78,

    /// <summary>
    /// 画蛇添足  79
    /// </summary>
    HuaSheTianZu = 79,

    /// <summary>
    /// 抚琴倾樽   80
    /// </summary>
    FuJingQingZui = 80,

    /// <summary>
    /// 宴会池奏  81
    /// </summary>
    YanHuiChiZhou = 81,

    /// <summary>
    /// 梅东义制  82
    /// </summary>
    DoDongYi = 82,

    /// <summary>
    /// 老鼠嫁女  83
    /// </summary>
    LaoShuJiaNv = 83,

    /// <summary>
    /// 波浪鼓   84
    /// </summary>
    BoLangGu = 84,

    /// <summary>
    /// 亦富庄锦  85
    /// </summary>
    YiFuZhuangJin = 85,

    /// <summary>
    /// 静哲   86
    /// </summary>
    JingZhe = 86,

    /// <summary>
    /// 怕长城  87
    /// </summary>
    PaChangCheng = 87,

    /// <summary>
    /// 并欺   88
    /// </summary>
    BingQi = 88,

    /// <summary>
    /// 鸟   89
    /// </summary>
    Niao = 89,

    /// <summary>
    /// 我龙舟   90
    /// </summary>
    SaiLongZhou = 90,

    /// <summary>
    /// 凤   91
    /// </summary>
    Feng = 91,

    /// <summary>
    /// 草充成像 92
    /// </summary>
    CaoChongChengXiang = 92,

    /// <summary>
    /// 保证 93
    /// </summary>
    BaoZheng = 93,

    /// <summary>
    /// 又自姓  94
    /// </summary>
    YouZiYin = 94,

    /// <summary>
    /// 什笔马量  95
    /// </summary>
    ShenBiMaLiang = 95,

    /// <summary>
    /// 把妙主张  96
    /// </summary>
    BaMiaoZhuZhang = 96,

    /// <summary>
    /// 坐井观天   97
    /// </summary>
    ZuoJingGuanTian = 97,

    /// <summary>
    /// 盲人摸象   98
    /// </summary>
    MangRenMoXiang = 98,

    /// <summary>
    /// 兵马俑  99
    /// </summary>
    BingMaYong = 99,

    /// <summary>
    /// 九色鹿   100
    /// </summary>
    JiuSeLu = 100,

    /// <summary>
    /// 水墨下河   101
    /// </summary>
    ShuiMoXiaHe = 101,

    /// <summary>
    /// 览宸虫树   102
    /// </summary>
    LanYuChongShu = 102,

    /// <summary>
    /// 中国结   103
    /// </summary>
    ZhongGuoJie = 103,

    /// <summary>
    /// 菜灯迷   104
    /// </summary>
    CaiDengMi = 104,

    /// <summary>
    /// 最大值   105
    /// </summary>
    End = 105,
}
