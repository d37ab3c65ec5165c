/*
 * Drives six lessons through one pattern. Stage.StartLesson takes one callback that sets up the
 * panel prefab (inspector flags and lower-left buttons) and a second that builds the 3-D scene
 * under the look target. Stage.Plane then returns the live panel. Each test clicks panel buttons
 * or taps scene objects and checks visibility, animator parameters, playing sounds and button
 * interactability. Where a lesson waits, simulated time is advanced with Host.RunSeconds or
 * Host.RunUntil. Locals filled inside the callbacks are only set once StartLesson has returned, so
 * every read of them comes after that call.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Lessons 92 to 97, each started in PackageMateril mode and driven through its panel and 3-D taps.</summary>
public class Lessons92To97Tests
{
    /// <summary>
    /// Stage.Button appends the button name to this prefix, so "Elephant" becomes
    /// root/Button/DownLeftButton/Elephant.
    /// </summary>
    const string Left = "root/Button/DownLeftButton/";

    /// <summary>92 CaoChongChengXiang: the elephant raises the balance target, five stones lower it and lock the stone button; reset undoes both.</summary>
    [Fact]
    public void CaoChongChengXiang()
    {
        // Declared outside the callbacks so the assertions below can read what the look callback
        // creates; they stay null until it runs.
        Transform target = null;
        CaoChongChengXiang_Item elephant = null;
        // Five slots for the five Stone clicks. The target goes from 20 to -5 across them, which
        // is 5 per click if the steps are equal.
        CaoChongChengXiang_Item[] stones = new CaoChongChengXiang_Item[5];
        Stage.StartLesson<CaoChongChengXiangPlane>(CoursewareName.CaoChongChengXiang, go =>
        {
            // Turns on the reset button, so the ReSetButton clicked at the end of the test exists
            // on the panel.
            Stage.Inspector(go, "ShowResetButton", true);
            // The ButtonType given here pairs each panel button with the scene items built with
            // the same type: Elephant uses Type1Button and the stones use Type2Button.
            Stage.Button(go, Left + "Elephant", typeof(ChaoChongChengXiang_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Stone", typeof(ChaoChongChengXiang_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            target = Stage.Node(look.gameObject, "Target").transform;
            // Target's local y is the value every assertion in this test reads, so the balance's
            // LookTrans must point at it.
            Stage.Node(look.gameObject, "Boat").AddComponent<CaoChongChengXiang_Balance>().LookTrans = target;
            elephant = Stage.SceneItem<CaoChongChengXiang_Item>(look, "Boat/Elephant", ButtonType.Type1Button);
            // All five stones share Type2Button, so one Stone button serves all of them across
            // repeated clicks.
            for (int i = 0; i < 5; i++)
                stones[i] = Stage.SceneItem<CaoChongChengXiang_Item>(look, "Boat/Stone" + i, ButtonType.Type2Button);
        });
        CaoChongChengXiangPlane plane = Stage.Plane<CaoChongChengXiangPlane>();
        Stage.Click(plane, "Elephant");
        // Exact float comparison: the elephant is expected to set the target to 20, with no easing
        // left to run.
        Assert.True(elephant.gameObject.activeSelf && target.localPosition.y == 20f);
        for (int i = 0; i < 5; i++)
            Stage.Click(plane, "Stone");
        // After the fifth stone, the Stone button is expected to be locked as well as the target
        // lowered to -5.
        Assert.True(stones.All(s => s.gameObject.activeSelf) && target.localPosition.y == -5f && !Stage.Btn(plane, "Stone").interactable);

        Stage.Click(plane, "ReSetButton");
        // Only stones[0] is checked as hidden, as a sample of the five.
        Assert.True(!elephant.gameObject.activeSelf && !stones[0].gameObject.activeSelf && target.localPosition.y == 0f && Stage.Btn(plane, "Stone").interactable);
        Stage.NoExceptions();
    }

    /// <summary>93 BaoZheng: the steps unlock in order, each shows its props with its narration; a click during narration is refused; reset starts over.</summary>
    [Fact]
    public void BaoZheng()
    {
        // The controller's Animator is kept so the test can later read the "Reset" parameter that
        // reset sets.
        Animator animator = null;
        GameObject paper = null, inkstone = null;
        Stage.StartLesson<BaoZhengPlane>(CoursewareName.BaoZheng, go =>
        {
            Stage.Inspector(go, "ShowResetButton", true);
            Stage.Button(go, Left + "Paper", typeof(BaoZheng_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Inkstone", typeof(BaoZheng_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            GameObject controller = Stage.Node(look.gameObject, "Scene/Controller", typeof(Animator));
            animator = controller.GetComponent<Animator>();
            paper = Stage.Node(controller, "Paper");
            inkstone = Stage.Node(controller, "Inkstone");
            // The props are listed Props1 then Props2, each owning one object and one ButtonType.
            // This matches the order in which the panel unlocks Paper and then Inkstone.
            BaoZheng_Item[] props = { Stage.Node(controller, "Props1").AddComponent<BaoZheng_Item>(), Stage.Node(controller, "Props2").AddComponent<BaoZheng_Item>() };
            (props[0].item, props[0].ButtonType) = (new[] { paper }, ButtonType.Type1Button);
            (props[1].item, props[1].ButtonType) = (new[] { inkstone }, ButtonType.Type2Button);
            controller.AddComponent<BaoZheng_Controller>().baoZheng_Items = props;
        });
        BaoZhengPlane plane = Stage.Plane<BaoZhengPlane>();
        // At start, only the first step's button accepts clicks.
        Assert.True(!paper.activeSelf && Stage.Btn(plane, "Paper").interactable && !Stage.Btn(plane, "Inkstone").interactable);
        Stage.Click(plane, "Paper");
        Assert.True(paper.activeSelf && Stage.Playing(SoundTypeEnum.BaoZheng_XuanZhi) && Stage.Playing(SoundTypeEnum.BaoZheng_Show));
        Assert.True(!Stage.Btn(plane, "Paper").interactable && Stage.Btn(plane, "Inkstone").interactable);
        // Clicked while the XuanZhi narration is still playing, so the inkstone is expected to
        // stay hidden.
        Stage.Click(plane, "Inkstone");
        Assert.False(inkstone.activeSelf);
        // The assertion fails if Host.RunUntil returns false, that is, if the narration never
        // stops within its limit.
        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.BaoZheng_XuanZhi)));
        // The same click, repeated once the narration has ended, is now accepted.
        Stage.Click(plane, "Inkstone");
        Assert.True(inkstone.activeSelf && Stage.Playing(SoundTypeEnum.BaoZheng_YanTai) && !Stage.Btn(plane, "Inkstone").interactable);

        Stage.Click(plane, "ReSetButton");
        // Reset hides both props, sets the animator's "Reset" bool and hands the flow back to the
        // Paper button.
        Assert.True(!paper.activeSelf && !inkstone.activeSelf && animator.GetBool("Reset") && Stage.Btn(plane, "Paper").interactable);
        Stage.NoExceptions();
    }

    /// <summary>94 YouZiYin: Control makes the mother put the clothes on (Put, the cloth goes) and the son appear dressed; reset brings back the start.</summary>
    [Fact]
    public void YouZiYin()
    {
        YouZiYin_Item mother = null, son = null;
        // Two 2x2 textures: index 0 is expected on the son at rest and after reset, index 1 after
        // the mother finishes.
        Texture2D[] textures = { new Texture2D(2, 2), new Texture2D(2, 2) };
        Stage.StartLesson<YouZiYinPlane>(CoursewareName.YouZiYin, go =>
        {
            Stage.Inspector(go, "ShowControlButton", true);
            Stage.Inspector(go, "ShowResetButton", true);
        }, look =>
        {
            // Mother needs an Animator for the "Put" parameter; her Cloth child is expected to
            // hide once the animation has run.
            mother = Stage.Node(look.gameObject, "People/Mother", typeof(Animator)).AddComponent<YouZiYin_Item>();
            (mother.ButtonType, mother.Cloth) = (ButtonType.Type1Button, Stage.Node(mother.gameObject, "Cloth"));
            // Son needs a MeshRenderer because the test compares its material's mainTexture
            // against the textures array.
            son = Stage.Node(look.gameObject, "People/Son", typeof(MeshRenderer)).AddComponent<YouZiYin_Item>();
            (son.ButtonType, son.Renderer, son.Texture) = (ButtonType.Type2Button, son.GetComponent<MeshRenderer>(), textures);
        });
        YouZiYinPlane plane = Stage.Plane<YouZiYinPlane>();
        Animator animator = mother.GetComponent<Animator>();
        Assert.False(son.gameObject.activeSelf);
        Stage.Click(plane, "ControlButton");
        Assert.True(animator.GetBool("Put") && son.gameObject.activeSelf && !Stage.Btn(plane, "ControlButton").interactable);
        // Two and a half simulated seconds let the delayed part of Control finish: the cloth is
        // hidden and the son takes textures[1].
        Host.RunSeconds(2.5f);
        Assert.True(!mother.Cloth.activeSelf && son.Renderer.material.mainTexture == textures[1]);

        Stage.Click(plane, "ReSetButton");
        // Reset is checked through the animator's current state, Idle, rather than through a
        // parameter.
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Idle") && mother.Cloth.activeSelf && !son.gameObject.activeSelf);
        Assert.True(son.Renderer.material.mainTexture == textures[0] && Stage.Btn(plane, "ControlButton").interactable);
        Stage.NoExceptions();
    }

    /// <summary>95 ShenBiMaLiang: Control plays Change, then the painted ship takes its second texture under a white mask and the 3-D ship appears; reset undoes it.</summary>
    [Fact]
    public void ShenBiMaLiang()
    {
        ShenBiMaLiang_Controller ship = null;
        Stage.StartLesson<ShenBiMaLiangPlane>(CoursewareName.ShenBiMaLiang, go =>
        {
            Stage.Inspector(go, "ShowControlButton", true);
            Stage.Inspector(go, "ShowResetButton", true);
        }, look =>
        {
            // The controller sits on the Scene node, whose Animator receives the "Change"
            // parameter.
            ship = Stage.Node(look.gameObject, "Scene", typeof(Animator)).AddComponent<ShenBiMaLiang_Controller>();
            ship.Texture2Ds = new[] { new Texture2D(2, 2), new Texture2D(2, 2) };
            ship.D2Ship = new[] { Stage.Node(ship.gameObject, "Paint0"), Stage.Node(ship.gameObject, "Paint1") };
            ship.D3Ship = Stage.Node(ship.gameObject, "Ship3D");
            // Ship1 holds the renderer whose material's texture the asserts expect to switch from
            // Texture2Ds[0] to Texture2Ds[1] and back on reset.
            ship.Ship1 = new Renderer[] { Stage.Node(ship.gameObject, "Paint0/Hull", typeof(MeshRenderer)).GetComponent<MeshRenderer>() };
            // Set to 1; the checks below are taken 1 s and 2 s after Control is pressed.
            ship.time = 1f;
        });
        // Registers the mask panel and gives it an Image at root/Image, so Stage.Open<MaskPlane>
        // can count open masks.
        Stage.Panel<MaskPlane>(UIType.MaskPlane, (go, mask) => mask.Image = Stage.Node(go, "root/Image", typeof(Image)).GetComponent<Image>());
        ShenBiMaLiangPlane plane = Stage.Plane<ShenBiMaLiangPlane>();
        // At start, the water sound plays and the 3-D ship is hidden by a zero scale.
        Assert.True(Stage.Playing(SoundTypeEnum.ShenBiMaLiang_Water) && ship.D3Ship.transform.localScale == Vector3.zero);
        Stage.Click(plane, "ControlButton");
        Assert.True(ship.GetComponent<Animator>().GetBool("Change") && !Stage.Btn(plane, "ControlButton").interactable);
        Host.RunSeconds(1f);
        // One second in, the texture has switched, Paint1 is hidden and exactly one mask is open.
        Assert.True(ship.Ship1[0].material.mainTexture == ship.Texture2Ds[1] && !ship.D2Ship[1].activeSelf && Stage.Open<MaskPlane>().Length == 1);
        Host.RunSeconds(1f);
        // Another second in, the 3-D ship has scaled to one and Paint0 is hidden too.
        Assert.True(ship.D3Ship.transform.localScale == Vector3.one && !ship.D2Ship[0].activeSelf);

        Stage.Click(plane, "ReSetButton");
        Assert.True(ship.D2Ship[0].activeSelf && ship.D2Ship[1].activeSelf && ship.D3Ship.transform.localScale == Vector3.zero);
        // Reset also closes the mask, leaving zero open, and unlocks Control.
        Assert.True(ship.Ship1[0].material.mainTexture == ship.Texture2Ds[0] && Stage.Open<MaskPlane>().Length == 0 && Stage.Btn(plane, "ControlButton").interactable);
        Stage.NoExceptions();
    }

    /// <summary>96 BaMiaoZhuZhang: the seed tool plays its sound and opens the circles; a sown circle grows its first stage and unlocks water, which plays its own sound and closes the circles left unsown.</summary>
    [Fact]
    public void BaMiaoZhuZhang()
    {
        // Two circle and plot pairs: the first is sown in the test, the second is left unsown to
        // check what watering does to it.
        BaMiaoZhuZhang_ClickItem circle = null, circle2 = null;
        BaMiaoZhuZhang_Item plot = null, plot2 = null;
        Stage.StartLesson<BaMiaoZhuZhangPlane>(CoursewareName.BaMiaoZhuZhang, go =>
        {
            Stage.Button(go, Left + "Seed", typeof(BaMiaoZhuZhang_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Water", typeof(BaMiaoZhuZhang_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            // The circle gets a BoxCollider because the test both taps it and reads
            // Collider.enabled.
            circle = Stage.Node(look.gameObject, "Scene/ClickItem/Circle", typeof(MeshRenderer), typeof(BoxCollider)).AddComponent<BaMiaoZhuZhang_ClickItem>();
            (circle.ButtonType, circle.Colors, circle.transform.position) = (ButtonType.Type1Button, new[] { Color.blue, Color.green, Color.white }, Vector3.left * 2);
            plot = Stage.SceneItem<BaMiaoZhuZhang_Item>(look, "Scene/Goods/Plot", ButtonType.Type1Button);
            plot.transform.position = Vector3.right * 2;
            Stage.Node(plot.gameObject, "Pos");
            // Stage0 carries a Renderer and a Goods component; the test later reads it as
            // plot.BaMiaoZhuZhang_Goods[0].
            Stage.Node(plot.gameObject, "Stage0", typeof(MeshRenderer), typeof(BaMiaoZhuZhang_Goods));
            circle2 = Stage.Node(look.gameObject, "Scene/ClickItem/Circle2", typeof(MeshRenderer), typeof(BoxCollider)).AddComponent<BaMiaoZhuZhang_ClickItem>();
            (circle2.ButtonType, circle2.Colors) = (ButtonType.Type2Button, circle.Colors);
            plot2 = Stage.SceneItem<BaMiaoZhuZhang_Item>(look, "Scene/Goods/Plot2", ButtonType.Type2Button);
            plot2.transform.position = Vector3.forward * 4;
            Stage.Node(plot2.gameObject, "Pos");
            // plot2 gets two stages so that index 1 exists for the final alpha check.
            foreach (string part in new[] { "Stage0", "Stage1" })
                Stage.Node(plot2.gameObject, part, typeof(MeshRenderer), typeof(BaMiaoZhuZhang_Goods));
            // The controller is given an empty TooMove array.
            Stage.Node(look.gameObject, "Controller").AddComponent<BaMiaoZhuZhang_Controller>().BaMiaoZhuZhang_TooMove = new BaMiaoZhuZhang_TooMove[0];
        });
        BaMiaoZhuZhangPlane plane = Stage.Plane<BaMiaoZhuZhangPlane>();
        // Before Seed is clicked, the circle's collider is off, so it cannot yet be tapped.
        Assert.True(Stage.Btn(plane, "Seed").interactable && !Stage.Btn(plane, "Water").interactable && !circle.GetComponent<Collider>().enabled);
        Stage.Click(plane, "Seed");
        Assert.True(Stage.Playing(SoundTypeEnum.BaMiaoZhuZhang_Seeds) && !Stage.Playing(SoundTypeEnum.BaMiaoZhuZhang_Water));
        Assert.True(circle.GetComponent<Collider>().enabled && !Stage.Btn(plane, "Seed").interactable);
        // Tapping the plot instead of the circle must not unlock Water.
        Stage.Tap(plot);
        Assert.False(Stage.Btn(plane, "Water").interactable);
        Stage.Tap(circle);
        // Sowing the circle unlocks Water, plays SeedsE and turns the circle's collider off so it
        // cannot be sown twice.
        Assert.True(Stage.Btn(plane, "Water").interactable && Stage.Playing(SoundTypeEnum.BaMiaoZhuZhang_SeedsE) && !circle.GetComponent<Collider>().enabled);
        // Waits up to 1 s for the first stage's material alpha to reach exactly 1, that is, fully
        // shown.
        Assert.True(Host.RunUntil(() => plot.BaMiaoZhuZhang_Goods[0].GetComponent<Renderer>().material.color.a == 1f, 1f));
        Stage.Click(plane, "Water");
        Assert.True(Stage.Playing(SoundTypeEnum.BaMiaoZhuZhang_Water) && !Stage.Btn(plane, "Water").interactable);
        // circle2 is tapped only after watering; one second later its second stage must still have
        // alpha 0, because the unsown circle was closed.
        Stage.Tap(circle2);
        Host.RunSeconds(1f);
        Assert.Equal(0f, plot2.BaMiaoZhuZhang_Goods[1].GetComponent<Renderer>().material.color.a);
        Stage.NoExceptions();
    }

    /// <summary>97 ZuoJingGuanTian: Control locks the camera and lowers the bucket (Atk, loop sound, the frog talks); after 5 s the rope goes and the loop stops; reset frees the camera.</summary>
    [Fact]
    public void ZuoJingGuanTian()
    {
        ZuoJingGuanTian_Item well = null;
        Stage.StartLesson<ZuoJingGuanTianPlane>(CoursewareName.ZuoJingGuanTian, go =>
        {
            Stage.Inspector(go, "ShowControlButton", true);
            Stage.Inspector(go, "ShowResetButton", true);
        }, look =>
        {
            // The same Animator serves as Rotate, the well's animator for the "Atk" and "Reset"
            // bools.
            GameObject go = Stage.Node(look.gameObject, "Well", typeof(Animator));
            well = go.AddComponent<ZuoJingGuanTian_Item>();
            (well.Rotate, well.RotateTong, well.Tong) = (go.GetComponent<Animator>(), Stage.Node(go, "RotateTong"), Stage.Node(go, "Tong"));
            (well.Shenzi, well.ShuiMian) = (Stage.Node(go, "Shenzi"), Stage.Node(go, "ShuiMian"));
        });
        ZuoJingGuanTianPlane plane = Stage.Plane<ZuoJingGuanTianPlane>();
        // Found through the lower-right button group; it is expected to hide while Control holds
        // the camera and to return on reset.
        GameObject scale = plane.transform.Find("root/Button/DownRightButton/ScaleButton").gameObject;
        Assert.True(well.RotateTong.activeSelf && !well.Tong.activeSelf && !well.ShuiMian.activeSelf);
        Stage.Click(plane, "ControlButton");
        Assert.True(well.Rotate.GetBool("Atk") && well.Tong.activeSelf && !well.RotateTong.activeSelf && well.ShuiMian.activeSelf && !scale.activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.ZuoJingGuanTian_LoLoLo) && Stage.Playing(SoundTypeEnum.ZuoJingGuanTian_Talk));
        // Control is expected to set the 3-D camera's TP_Camera distance to exactly 8.
        Assert.Equal(8f, GameManager.Instance.d3Camera.GetComponent<TP_Camera>().curDis);
        Host.RunSeconds(5f);
        // After 5 s the rope is hidden and "Reset" is set; the loop sound is then given up to 1.2
        // s more to stop.
        Assert.True(!well.Shenzi.activeSelf && well.Rotate.GetBool("Reset") && Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.ZuoJingGuanTian_LoLoLo), 1.2f));

        Stage.Click(plane, "ReSetButton");
        Assert.True(well.Shenzi.activeSelf && well.RotateTong.activeSelf && !well.Tong.activeSelf && !well.ShuiMian.activeSelf && scale.activeSelf);
        Stage.NoExceptions();
    }
}
