/*
 * Each test starts one lesson with Stage.StartLesson, passing one callback that adds buttons or
 * inspector settings to the panel object and a second callback that builds the 3-D scene under the
 * lesson root `t`. It then drives the lesson with panel clicks, 3-D taps and mouse drags through
 * Stage and Host, and asserts on active flags, button interactability, playing sounds, animator
 * parameters and textures. The static helpers at the end build scene items with the fields each
 * lesson's code reads, and they turn world positions and panel buttons into values the assertions
 * can compare. Every test ends with Stage.NoExceptions.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Lessons 14–20, each started in PackageMateril mode and worked through its panel buttons and 3-D taps.</summary>
public class Lessons14To20Tests
{
    /// <summary>ShiErShengXiao: a zodiac button shows its animal (with the None-tagged items), locks itself alone and flashes the effect.</summary>
    [Fact]
    public void ShiErShengXiao()
    {
        // Only the scene callback assigns this array, so it stays null until StartLesson has run
        // that callback.
        ShiErShengXiao_Item[] items = null;
        Stage.StartLesson<ShiErShengXiaoPlane>(CoursewareName.ShiErShengXiao, go =>
        {
            // Rat and Ox use the same ButtonType values as the Rat and Ox scene items built below,
            // which is how the assertions after each click pair a button with its item.
            Stage.Button(go, Left + "Rat", typeof(ShiErShangXiao_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Ox", typeof(ShiErShangXiao_ItemButton), ButtonType.Type2Button);
            Stage.Panel<EffectPlane>(UIType.EffectPlane);
        }, t => items = new[] { Zodiac(t, "Rat", ButtonType.Type1Button), Zodiac(t, "Ox", ButtonType.Type2Button), Zodiac(t, "All", ButtonType.Type13Button), Zodiac(t, "Ground", ButtonType.None) });
        ShiErShengXiaoPlane plane = Stage.Plane<ShiErShengXiaoPlane>();
        // The order is Rat, Ox, All, Ground, as in the items array: before any click only the
        // Type13 item is shown.
        Assert.Equal(new[] { false, false, true, false }, Shown(items));

        Stage.Click(plane, "Rat");
        // Clicking Rat shows Rat together with the None-tagged Ground item and hides All.
        Assert.Equal(new[] { true, false, false, true }, Shown(items));
        Assert.Single(Stage.Open<EffectPlane>());
        Stage.Click(plane, "Ox");
        Assert.Equal(new[] { false, true, false, true }, Shown(items));
        // After the Ox click, Rat is usable again and Ox is not, so only the last-clicked button
        // is locked.
        Assert.True(On(plane, "Rat"));
        Assert.False(On(plane, "Ox"));
        Stage.NoExceptions();
    }

    /// <summary>TieNianHua: a display with its music and a locked camera; its own manager takes the reset.</summary>
    [Fact]
    public void TieNianHua()
    {
        // The scene callback is empty because this lesson needs no scene items for these checks.
        Stage.StartLesson<TieNianHuaPlane>(CoursewareName.TieNianHua, go => Stage.Inspector(go, "ShowResetButton", true), t => { });
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_TieNianHua)));
        TP_Camera camera = GameManager.Instance.d3Camera.GetComponent<TP_Camera>();
        // The drag moves 400 by 200 pixels, yet mouseX stays 0, which shows the camera ignores the
        // drag.
        Drag(new Vector3(100, 100, 0), new Vector3(500, 300, 0));
        Assert.Equal(0f, camera.mouseX);

        Stage.Click(Stage.Plane<TieNianHuaPlane>(), "ReSetButton");
        // After the reset, no log entry may contain the message passed to Logged.
        Assert.False(Stage.Logged("还没有创建"));
        Stage.NoExceptions();
    }

    /// <summary>XiaoLiYuYueLongMen: a tap sends every carp to the centre, where each leaps and lands.</summary>
    [Fact]
    public void XiaoLiYuYueLongMen()
    {
        XiaoLiYu_Item[] fish = null;
        // There is no panel callback, so no buttons are built. The two fish sit at x = 3 and x =
        // -3, on either side of the centre `t` that Fish gives them.
        Stage.StartLesson<XiaoLiYuPlane>(CoursewareName.XiaoLiYuYueLongMen, null, t => fish = new[] { Fish(t, "A", 3), Fish(t, "B", -3) });
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_XiaoLiYu)));

        // Only fish[0] is tapped, but the next line expects IsClick on both fish.
        Stage.Tap(fish[0]);
        Assert.All(fish, f => Assert.True(f.IsClick));
        // Each fish clears IsClick once it has landed, and the Jump parameter is then still true
        // on each animator.
        Assert.True(Host.RunUntil(() => Array.TrueForAll(fish, f => !f.IsClick)));
        Assert.All(fish, f => Assert.True(f.GetComponent<Animator>().GetBool("Jump")));
        Stage.NoExceptions();
    }

    /// <summary>XueZuoXiaoZhongYi: a tool dragged onto the wrong box snaps back with ✗; onto its box it says its name and goes in.</summary>
    [Fact]
    public void XueZuoXiaoZhongYi()
    {
        XiaozhongYi_Item tool = null;
        XiaoZhongYi_Box west = null, tcm = null;
        Stage.StartLesson<XiaoZhongYiPlane>(CoursewareName.XueZuoXiaoZhongYi, go => Stage.Inspector(go, "ShowResetButton", true), t =>
        {
            tool = Stage.SceneItem<XiaozhongYi_Item>(t, "Tools/Knife", ButtonType.Type1Button);
            tool.ItemType = ItemType.One;
            // BoxItem is the object the test expects to appear when the tool is dropped on its
            // matching box.
            tool.BoxItem = new GameObject("KnifeInBox");
            // The tool goes on the "Drag" layer and the boxes on "ARCameraIgnore" (see Box), which
            // are the layers this lesson's drag and drop is tested with.
            tool.gameObject.layer = LayerMask.NameToLayer("Drag");
            tool.transform.position = new Vector3(-2, 0, 0);
            // West has the same ItemType.One as the tool; Tcm has ItemType.Tow, so it is the
            // mismatching box.
            west = Box(t, "West", ItemType.One, new Vector3(2, 0, 0));
            tcm = Box(t, "Tcm", ItemType.Tow, new Vector3(0, 0, 2));
        });
        Vector3 start = tool.transform.position;

        // Dropping on the mismatching box turns on HeadPic[1], plays the false sound and returns
        // the tool to its start position.
        Drag(ScreenAt(tool), ScreenAt(tcm));
        Assert.True(tcm.HeadPic[1].activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.XiaoZhongYi_False));
        Assert.Equal(start, tool.transform.position);

        // Dropping on the matching box turns on HeadPic[0] and swaps the tool for its BoxItem.
        Drag(ScreenAt(tool), ScreenAt(west));
        Assert.True(west.HeadPic[0].activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.XiaoZhongYi_ShouShuDao));
        Assert.False(tool.gameObject.activeSelf);
        Assert.True(tool.BoxItem.activeSelf);

        // The reset reverses the swap: the tool is shown again and BoxItem is hidden.
        Stage.Click(Stage.Plane<XiaoZhongYiPlane>(), "ReSetButton");
        Assert.True(tool.gameObject.activeSelf);
        Assert.False(tool.BoxItem.activeSelf);
        Stage.NoExceptions();
    }

    /// <summary>XueBaiNian: tapping the boy or the girl starts their talk, New-Year greeting and picture.</summary>
    [Fact]
    public void XueBaiNian()
    {
        XueBaiNian_Item boy = null, girl = null;
        // The boy at x = -1 and the girl at x = 1 keep the two taps on separate objects.
        Stage.StartLesson<XueBaiNianPlane>(CoursewareName.XueBaiNian, null,
            t => { boy = Child(t, "Boy", ButtonType.Type1Button, -1); girl = Child(t, "Girl", ButtonType.Type2Button, 1); });

        Stage.Tap(boy);
        Assert.True(boy.GetComponent<Animator>().GetBool("Talk"));
        Assert.True(Stage.Playing(SoundTypeEnum.XueBaiNian_Boy));
        Assert.Single(Stage.Open<PicPlane>());
        Stage.Tap(girl);
        Assert.True(girl.GetComponent<Animator>().GetBool("Talk"));
        Assert.True(Stage.Playing(SoundTypeEnum.XueBaiNian_Girl));
        Stage.NoExceptions();
    }

    /// <summary>ZiLuRanBu: a colour button locks the buttons, recolours the vat, dips and dyes the cloth with a splash; reset undoes it.</summary>
    [Fact]
    public void ZiLuRanBu()
    {
        ZiLuRanBu_Item vat = null;
        Stage.StartLesson<ZiLuRanBuPlane>(CoursewareName.ZiLuRanBu, go =>
        {
            // A ResetTime of 100 keeps the buttons locked for longer than the test runs, so their
            // re-enabling at the reset can only come from the reset itself.
            Stage.Button(go, Left + "Red", typeof(ZiLuRanBu_ItemButton), ButtonType.Type1Button).GetComponent<ItemButton>().ResetTime = 100;
            Stage.Button(go, Left + "Blue", typeof(ZiLuRanBu_ItemButton), ButtonType.Type2Button).GetComponent<ItemButton>().ResetTime = 100;
            Stage.Inspector(go, "ShowResetButton", true);
        }, t => vat = Vat(t));
        ZiLuRanBuPlane plane = Stage.Plane<ZiLuRanBuPlane>();

        Stage.Click(plane, "Red");
        Assert.False(On(plane, "Red") || On(plane, "Blue"));
        // Red is Type1 and selects index 1 of the water texture array. Index 0 comes back after
        // the reset.
        Assert.Same(vat.WaterTexture[1], vat.WaterRender.material.mainTexture);
        // With MoveSpeed 4 and OutWaterTime 1 set in Vat, the splash and fall-water sound are
        // expected by 1.6 s; the cloth texture changes later, so the next check waits for it.
        Host.RunSeconds(1.6f);
        Assert.True(vat.WaterEffect.activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.ZiLuRanBu_Fallwater));
        Assert.True(Host.RunUntil(() => vat.ClothRender.material.mainTexture == vat.ClothTexture[1]));

        Stage.Click(plane, "ReSetButton");
        Assert.True(On(plane, "Red") && On(plane, "Blue"));
        Assert.False(vat.WaterEffect.activeSelf);
        Assert.Same(vat.WaterTexture[0], vat.WaterRender.material.mainTexture);
        Stage.NoExceptions();
    }

    /// <summary>MinNong: the steps go in order; each shows its model and narration and unlocks the next button.</summary>
    [Fact]
    public void MinNong()
    {
        MinNong_Item[] steps = null;
        Stage.StartLesson<MinNongPlane>(CoursewareName.MinNong, go =>
        {
            Stage.Button(go, Left + "Reap", typeof(MinNong_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Peel", typeof(MinNong_ItemButton), ButtonType.Type2Button);
        }, t => steps = new[] { Step(t, "Wheat", ButtonType.Type1Button), Step(t, "Mill", ButtonType.Type2Button) });
        MinNongPlane plane = Stage.Plane<MinNongPlane>();
        // At the start, the first step's model is shown, the second is hidden and the Peel button
        // is locked.
        Assert.Equal(new[] { true, false }, Shown(steps));
        Assert.False(On(plane, "Peel"));

        Stage.Click(plane, "Reap");
        // The Reap click must put the first step's animator in the "liaodaomove" state on layer 0.
        Assert.True(steps[0].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("liaodaomove"));
        Assert.True(Stage.Playing(SoundTypeEnum.MinNong_GeMaiZi));
        // After its own click, Reap locks and Peel is left usable, which is the order the steps
        // must follow.
        Assert.False(On(plane, "Reap"));
        Stage.Click(plane, "Peel");
        Assert.Equal(new[] { false, true }, Shown(steps));
        Assert.True(Stage.Playing(SoundTypeEnum.MinNong_QuPi));
        Stage.NoExceptions();
    }

    /// <summary>
    /// This is the shared path prefix for the lower-left panel buttons.
    /// </summary>
    const string Left = "root/Button/DownLeftButton/";

    static ShiErShengXiao_Item Zodiac(Transform t, string name, ButtonType type)
    {
        return Stage.SceneItem<ShiErShengXiao_Item>(t, "Scene/Item/" + name, type);
    }

    /// <summary>
    /// The fish gets the lesson root as its Centre and an Animator, so the test can read its Jump
    /// parameter.
    /// </summary>
    static XiaoLiYu_Item Fish(Transform t, string name, float x)
    {
        XiaoLiYu_Item fish = Stage.SceneItem<XiaoLiYu_Item>(t, "Scene/Fish/" + name);
        fish.transform.position = new Vector3(x, 0, 0);
        fish.Centre = t;
        fish.gameObject.AddComponent<Animator>();
        return fish;
    }

    static XiaoZhongYi_Box Box(Transform t, string name, ItemType type, Vector3 at)
    {
        XiaoZhongYi_Box box = Stage.SceneItem<XiaoZhongYi_Box>(t, "Boxes/" + name);
        box.ItemType = type;
        box.gameObject.layer = LayerMask.NameToLayer("ARCameraIgnore");
        box.transform.position = at;
        // Index 0 ("Right") is checked after a matching drop and index 1 ("Wrong") after a
        // mismatch.
        box.HeadPic = new[] { new GameObject("Right"), new GameObject("Wrong") };
        return box;
    }

    static XueBaiNian_Item Child(Transform t, string name, ButtonType type, float x)
    {
        XueBaiNian_Item child = Stage.SceneItem<XueBaiNian_Item>(t, name, type);
        child.transform.position = new Vector3(x, 0, 0);
        // The Animator starts in "Idle", so a tap must set Talk from a known state.
        child.gameObject.AddComponent<Animator>().Play("Idle");
        return child;
    }

    static ZiLuRanBu_Item Vat(Transform t)
    {
        ZiLuRanBu_Item vat = Stage.SceneItem<ZiLuRanBu_Item>(t, "Scene/RanBu");
        // There are three 4×4 textures per array, so a colour index of 0 to 2 can be read back and
        // compared with Assert.Same.
        vat.WaterTexture = new[] { new Texture2D(4, 4), new Texture2D(4, 4), new Texture2D(4, 4) };
        vat.ClothTexture = new[] { new Texture2D(4, 4), new Texture2D(4, 4), new Texture2D(4, 4) };
        vat.WaterRender = new GameObject("Water").AddComponent<MeshRenderer>();
        vat.ClothRender = new GameObject("Cloth").AddComponent<MeshRenderer>();
        // The cloth starts at y = 2, above the water at the origin.
        vat.ClothRender.transform.position = new Vector3(0, 2, 0);
        vat.WaterEffect = new GameObject("Splash");
        vat.MoveSpeed = 4;
        vat.OutWaterTime = 1;
        return vat;
    }

    static MinNong_Item Step(Transform t, string name, ButtonType type)
    {
        MinNong_Item step = Stage.SceneItem<MinNong_Item>(t, "Scene/" + name, type);
        step.gameObject.AddComponent<Animator>();
        return step;
    }

    static void Drag(Vector3 from, Vector3 to)
    {
        // The press, the move and the release each fall in separate frames, so the lesson sees a
        // drag start, a held move and a release as three distinct updates.
        Host.SetMousePosition(from);
        Host.PressMouse(0);
        Host.RunFrames(1);
        Host.SetMousePosition(to);
        Host.RunFrames(2);
        Host.ReleaseMouse(0);
        Host.RunFrames(1);
    }

    static Vector3 ScreenAt(Component c)
    {
        // This projects the item's world position through the lesson's 3-D camera into the screen
        // pixels that Drag takes.
        return GameManager.Instance.d3Camera.WorldToScreenPoint(c.transform.position);
    }

    static bool[] Shown(Component[] items)
    {
        // It reads each item's own activeSelf flag, not whether its parents are active.
        return Array.ConvertAll(items, i => i.gameObject.activeSelf);
    }

    static bool On(Component panel, string button)
    {
        return Stage.Btn(panel, button).interactable;
    }
}
