/*
 * Each test starts one lesson from YongE to GuoGuoQuQu with Stage.StartLesson, adds panel buttons
 * or inspector settings in the first callback and builds scene items under `look` in the second.
 * It then clicks, taps and runs simulated time through Host, and checks animator parameters,
 * sounds, button and collider states, text and material values. Animated puts an Animator on a
 * scene node and starts a named state before the lesson item is attached to that same node.
 */
using System;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using Xunit;

/// <summary>Lessons 27 to 33, each started in PackageMateril mode and driven through its panel and 3-D taps.</summary>
public class Lessons27To33Tests
{
    static Animator Animated(Transform parent, string path, string state)
    {
        // Stage.Node is given typeof(Animator), so the Animator that GetComponent reads is the one
        // that node carries.
        Animator animator = Stage.Node(parent.gameObject, path, typeof(Animator)).GetComponent<Animator>();
        animator.Play(state);
        return animator;
    }

    /// <summary>YongE: the sing, paddle and flap buttons set the goose's animation, lock its swipe and set the camera preset.</summary>
    [Fact]
    public void YongE()
    {
        YongE_Item goose = null;
        Stage.StartLesson<YongEPlane>(CoursewareName.YongE, go =>
        {
            Stage.Button(go, "root/Button/DownLeftButton/Sing", typeof(YongE_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, "root/Button/DownLeftButton/Paddle", typeof(YongE_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            // The Animator is set up before SceneItem attaches YongE_Item to the same node, so the
            // item finds it already playing.
            Animated(look, "Scene/e", "待机");
            goose = Stage.SceneItem<YongE_Item>(look, "Scene/e");
            // The test assigns its own QuickSwipe so it can check that Sing disables it.
            goose.QuickSwipe = goose.gameObject.AddComponent<QuickSwipe>();
        });
        YongEPlane plane = Stage.Plane<YongEPlane>();
        Animator animator = goose.GetComponent<Animator>();

        Stage.Click(plane, "Sing");
        Assert.True(animator.GetBool("isJiao"));
        Assert.False(goose.QuickSwipe.enabled);
        // Sing is also expected to set the camera preset distance to 4.5.
        Assert.Equal(4.5f, GameManager.Instance.d3Camera.GetComponent<TP_Camera>().curDis);
        Stage.Click(plane, "Paddle");
        Assert.True(animator.GetBool("isHua"));
        // After 5.1 s, the paddle animation is expected to have ended and isHua to be false again.
        Host.RunSeconds(5.1f);
        Assert.False(animator.GetBool("isHua"));
        Stage.NoExceptions();
    }

    /// <summary>WuGangFaGui: a display with its music; the song button sings both songs in turn, and a reset finds the lesson's manager.</summary>
    [Fact]
    public void WuGangFaGui()
    {
        // There is no scene callback; only the panel's sound and reset buttons are needed.
        Stage.StartLesson<WuGangFaGuiPlane>(CoursewareName.WuGangFaGui, go =>
        {
            Stage.Inspector(go, "ShowSoundButton", true);
            Stage.Inspector(go, "ShowResetButton", true);
        }, null);
        WuGangFaGuiPlane plane = Stage.Plane<WuGangFaGuiPlane>();
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_WuGangFaGui), 2f));

        Stage.Click(plane, "SoundButton");
        // The song button plays Song0 first, and Song must follow within the 2 s timeout.
        Assert.True(Stage.Playing(SoundTypeEnum.WuGangFaGui_Song0));
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.WuGangFaGui_Song), 2f));
        Stage.Click(plane, "ReSetButton");
        // The reset must not log any Error-level entry.
        Assert.DoesNotContain(Host.Logs, l => l.type == LogType.Error);
        Stage.NoExceptions();
    }

    /// <summary>HouZiLaoYue: a tap on the water starts a ripple that fades out; a new tap restarts it.</summary>
    [Fact]
    public void HouZiLaoYue()
    {
        HouZiLaoYue_Item water = null;
        Material material = new Material((Shader)null);
        Stage.StartLesson<HouZiLaoYuePlane>(CoursewareName.HouZiLaoYue, null, look =>
        {
            water = Stage.SceneItem<HouZiLaoYue_Item>(look, "Water");
            water.lowPolyWaterScript = water.gameObject.AddComponent<LPWAsset.LowPolyWaterScript>();
            // The test keeps its own reference to this material so it can read _Distortion back.
            water.lowPolyWaterScript.material = material;
        });
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_HouZiLaoYue), 2f));

        Stage.Tap(water);
        Host.RunSeconds(1f);
        // One second after the first tap, the ripple has faded into the 3 to 4.5 range. A second
        // tap lifts it back to between 4.9 and 5, and it must reach 0 within 11 s.
        Assert.InRange(material.GetFloat("_Distortion"), 3f, 4.5f);
        Stage.Tap(water);
        Assert.InRange(material.GetFloat("_Distortion"), 4.9f, 5f);
        Assert.True(Host.RunUntil(() => material.GetFloat("_Distortion") == 0f, 11f));
        Stage.NoExceptions();
    }

    /// <summary>MeiHua: taps on a branch put plum blossoms at the tapped point, two per branch; reset takes them away.</summary>
    [Fact]
    public void MeiHua()
    {
        MeiHua_Item branch = null;
        Stage.StartLesson<MeiHuaPlane>(CoursewareName.MeiHua, go => Stage.Inspector(go, "ShowResetButton", true), look =>
        {
            // The "MeiHua" node serves as the template here. Instantiate names its copies
            // "MeiHua(Clone)", which is the name the blossoms counter matches.
            Stage.Node(look.gameObject, "MeiHua");
            branch = Stage.SceneItem<MeiHua_Item>(look, "Branch");
        });
        Func<int> blossoms = () => Array.FindAll(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "MeiHua(Clone)" && t.gameObject.activeSelf).Length;

        Stage.Tap(branch);
        Assert.Equal(1, blossoms());
        // The third tap adds no blossom because the second one turned off the branch collider,
        // capping the branch at two.
        Stage.Tap(branch);
        Stage.Tap(branch);
        Assert.Equal(2, blossoms());
        Assert.False(branch.GetComponent<BoxCollider>().enabled);
        Stage.Click(Stage.Plane<MeiHuaPlane>(), "ReSetButton");
        // The reset removes all blossoms and turns the collider back on.
        Assert.Equal(0, blossoms());
        Assert.True(branch.GetComponent<BoxCollider>().enabled);
        Stage.NoExceptions();
    }

    /// <summary>BaiJiaXing: next opens the book and writes the first twenty surnames, then turns to the next page; reset closes it.</summary>
    [Fact]
    public void BaiJiaXing()
    {
        BaiJiaXing_Item book = null;
        Stage.StartLesson<BaiJiaXingPlane>(CoursewareName.BaiJiaXing, go =>
        {
            Stage.Inspector(go, "ShowResetButton", true);
            Stage.Button(go, "root/Button/DownLeftButton/Prev", typeof(BaiJiaXing_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, "root/Button/DownLeftButton/Next", typeof(BaiJiaXing_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            book = Stage.SceneItem<BaiJiaXing_Item>(look, "Scene/百家姓_翻书");
            book.Animation = book.gameObject.AddComponent<Animation>();
            book.BaiJiaXing_Text = Stage.Node(book.gameObject, "Text").AddComponent<BaiJiaXing_Text>();
            // The twenty TextMesh children Text/0 to Text/19 hold the twenty surnames of one page.
            for (int i = 0; i < 20; i++)
                Stage.Node(book.gameObject, "Text/" + i, typeof(TextMesh));
        });
        BaiJiaXingPlane plane = Stage.Plane<BaiJiaXingPlane>();
        TextMesh first = book.transform.Find("Text/0").GetComponent<TextMesh>();

        // Next locks itself at once. The "open" clip is checked after 1.1 s, and the first surname
        // after a further second.
        Stage.Click(plane, "Next");
        Assert.False(Stage.Btn(plane, "Next").interactable);
        Host.RunSeconds(1.1f);
        Assert.True(book.Animation.IsPlaying("open") && Stage.Playing(SoundTypeEnum.BaiJiXing_OpenBook));
        Host.RunSeconds(1f);
        Assert.Equal("李", first.text);
        Assert.True(Stage.Btn(plane, "Prev").interactable && Stage.Btn(plane, "ReSetButton").interactable);
        Stage.Click(plane, "Next");
        // A second Next plays the page turn, and 1.4 s later Text/0 shows the next page's first
        // surname.
        Assert.True(book.Animation.IsPlaying("fankai1") && Stage.Playing(SoundTypeEnum.BaiJiaXing_Change));
        Host.RunSeconds(1.4f);
        Assert.Equal("梁", first.text);

        // The reset clears the text at once, and after 2.1 s the buttons are back to their start
        // state, with only Next usable.
        Stage.Click(plane, "ReSetButton");
        Assert.True(book.Animation.IsPlaying("open2"));
        Assert.Equal("", first.text);
        Host.RunSeconds(2.1f);
        Assert.False(Stage.Btn(plane, "Prev").interactable || Stage.Btn(plane, "ReSetButton").interactable);
        Assert.True(Stage.Btn(plane, "Next").interactable);
        Stage.NoExceptions();
    }

    /// <summary>DuiChengDeBeiJingCheng: each press of the control button shows or hides the symmetry axis.</summary>
    [Fact]
    public void DuiChengDeBeiJingCheng()
    {
        GameObject line = null;
        Stage.StartLesson<DuiChengDeBeiJingChengPlane>(CoursewareName.DuiChengDeBeiJingCheng, go => Stage.Inspector(go, "ShowControlButton", true), look =>
        {
            DuiChengDeBeiJingCheng_Item city = Stage.SceneItem<DuiChengDeBeiJingCheng_Item>(look, "Scene/对称的北京城");
            city.Line = line = Stage.Node(city.gameObject, "Line");
            // The symmetry axis starts hidden, so the first control press must show it.
            line.SetActive(false);
        });
        DuiChengDeBeiJingChengPlane plane = Stage.Plane<DuiChengDeBeiJingChengPlane>();

        Stage.Click(plane, "ControlButton");
        Assert.True(line.activeSelf);
        Stage.Click(plane, "ControlButton");
        Assert.False(line.activeSelf);
        Stage.NoExceptions();
    }

    /// <summary>GuoGuoQuQu: a tap on the katydid or the cricket makes it talk in its own voice; a tap while a voice plays is ignored.</summary>
    [Fact]
    public void GuoGuoQuQu()
    {
        GuoGuoQuQu_Item guoguo = null, ququ = null;
        Stage.StartLesson<GuoGuoQuQuPlane>(CoursewareName.GuoGuoQuQu, null, look =>
        {
            Animated(look, "Scene/guoguo_待机", "待机");
            Animated(look, "Scene/ququ", "待机");
            guoguo = Stage.SceneItem<GuoGuoQuQu_Item>(look, "Scene/guoguo_待机", ButtonType.Type1Button);
            ququ = Stage.SceneItem<GuoGuoQuQu_Item>(look, "Scene/ququ", ButtonType.Type2Button);
            // One unit left and one right keep the taps on the two insects apart.
            guoguo.transform.localPosition = Vector3.left;
            ququ.transform.localPosition = Vector3.right;
        });

        Stage.Tap(guoguo);
        Assert.True(guoguo.GetComponent<Animator>().GetBool("talk"));
        Assert.True(Stage.Playing(SoundTypeEnum.GuoGuoQuQu_GuoGuo));
        Stage.Tap(ququ);
        // Tapping the cricket while the katydid's voice plays leaves its talk parameter false.
        Assert.False(ququ.GetComponent<Animator>().GetBool("talk"));
        // The cricket is tapped again only after the katydid's voice has stopped, within 2 s.
        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.GuoGuoQuQu_GuoGuo), 2f));
        Stage.Tap(ququ);
        Assert.True(ququ.GetComponent<Animator>().GetBool("talk"));
        Assert.True(Stage.Playing(SoundTypeEnum.GuoGuoQuQu_QuQu));
        Stage.NoExceptions();
    }
}
