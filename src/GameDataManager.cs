/*
 * Holds the ordered list of courseware titles, filled once when the object is constructed. The
 * constructor passes every title to a private helper, which appends them to a public list.
 * Position in that list is the lookup key. The first entry is an unnumbered placeholder, and each
 * later title carries its own number as a prefix, so the title at index n starts with n followed
 * by the separator.
 */
using System.Collections.Generic;

public class GameDataManager
{
    /// <summary>
    /// This list is public and mutable, so any caller can add or remove entries. Doing that before
    /// indexing would break the rule that an entry's index equals its numeric prefix. After
    /// construction it holds 105 items, indices 0 to 104, which is the same range
    /// LoadManager.GetScenesByFile accepts from its index file.
    /// </summary>
    public List<string> CoursewareName = new List<string>();
    
    public GameDataManager(){
        // All titles go in as one params array, so their order here becomes their order in the
        // list. Inserting a title in the middle shifts every later index. For example, a new entry
        // placed after number 3 would move the title prefixed 4 from index 4 to index 5.
        this.AddCourseware(
                            "空",
                            "1、中国龙",
                            "2、老虎拜师",
                            "3、八宝饭",
                            "4、神奇的中草药",
                            "5、草",
                            "6、登鹳雀楼",
                            "7、龟兔赛跑",
                            "8、后羿射日",
                            "9、六尺巷",
                            "10、司马光1",
                            "11、女娲造人",
                            "12、盘古开天辟地",
                            "13、金斧头银斧头",
                            "14、十二生肖",
                            "15、贴年画",
                            "16、小鲤鱼跃龙门",
                            "17、学做小中医",
                            "18、学拜年",
                            "19、子路染布",
                            "20、悯农",
                            "21、中国红",
                            "22、百鸟朝凤",
                            "23、火把节",
                            "24、京剧脸谱",
                            "25、青花瓷",
                            "26、孙悟空",
                            "27、咏鹅",
                            "28、吴刚伐桂",
                            "29、猴子捞月",
                            "30、梅花",
                            "31、百家姓",
                            "32、对称的北京城",
                            "33、蝈蝈蛐蛐",
                            "34、过年啦",
                            "35、猴子学样",
                            "36、花木兰",
                            "37、静夜思",
                            "38、孔融让梨",
                            "39、三个和尚",
                            "40、掩耳盗铃",
                            "41、大禹治水",
                            "42、包饺子",
                            "43、父亲和他的儿子们",
                            "44、数九歌",
                            "45、中秋月亮",
                            "46、司马光砸缸",
                            "47、天安门",
                            "48、风吹车轮滚滚转",
                            "49、钻木取火",
                            "50、小茶壶",
                            "51、丝绸之路",
                            "52、郑和下西洋",
                            "53、过春节",
                            "54、偷来的锣鼓敲不得",
                            "55、宋濂借书",
                            "56、日月潭",
                            "57、蚕宝宝",
                            "58、老鼠以及过端午",
                            "59、中华武术",
                            "60、曾子杀猪",
                            "61、剪窗花",
                            "62、中国印",
                            "63、小蝌蚪找妈妈",
                            "64、江南",
                            "65、黄香温席",
                            "66、清明节",
                            "67、绝句",
                            "68、十二月令花",
                            "69、精忠报国",
                            "70、郑成功收复台湾",
                            "71、仓颉造字",
                            "72、烽火戏诸侯",
                            "73、怀素写字",
                            "74、程门立雪",
                            "75、人之初，性本善",
                            "76、屈原背米",
                            "77、放烟花",
                            "78、山村咏怀",
                            "79、画蛇添足",
                            "80、负荆请罪",
                            "81、颜回吃粥",
                            "82、张衡发明地动仪",
                            "83、老鼠嫁女",
                            "84、拨浪鼓",
                            "85、一副壮锦",
                            "86、惊蛰节气",
                            "87、爬长城",
                            "88、中华武术-兵器",
                            "89、鸟",
                            "90、端午赛龙舟",
                            "91、风",
                            "92、曹冲称象",
                            "93、清廉的包拯",
                            "94、游子吟",
                            "95、神笔马良",
                            "96、拔苗助长",
                            "97、坐井观天",
                            "98、盲人摸象",
                            "99、秦始皇兵马俑",
                            "100、九色鹿",
                            "101、水墨夏荷",
                            "102、滥竽充数",
                            "103、美丽的中国结",
                            "104、赏灯猜谜闹元宵"
                    );
    }
 
    /// <summary>
    /// Appends with no duplicate or null check. Each call adds after whatever is already in the
    /// list rather than replacing it, so calling it a second time would double the list.
    /// </summary>
    private void AddCourseware(params string[] coursewareNames)
    {
        CoursewareName.AddRange(coursewareNames);
    }
} 
