/*
 * Runs seven more lessons with the same StartLesson, Plane, Click and Tap harness. Two local
 * helpers support it: Shown switches several boolean inspector flags on the panel, and At places a
 * scene object on the y = 0 plane and returns its transform for tapping. Several tests switch
 * between Look and Control modes and check which scene variant is active. Others rely on placed
 * colliders and simulated time to check movement, narration that holds taps off, and rotations
 * reached after a delay.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Lessons 98 to 104, each started in PackageMateril mode and driven through its panel and 3-D taps.</summary>
public class Lessons98To104Tests
{
    const string Left = "root/Button/DownLeftButton/";

    /// <summary>98 MangRenMoXiang: in Look a tap makes the blind man cry with the song; in mode 2 a tap walks the elephant, its steps sound; in Control a tapped part shows its picture.</summary>
    [Fact]
    public void MangRenMoXiang()
    {
        Animator man = null;
        Transform elephant = null, ground = null, part = null;
        Stage.StartLesson<MangRenMoXiangPlane>(CoursewareName.MangRenMoXiang, go =>
        {
            // Shows the Look and Control buttons; the extra Walk button uses Type2Button, the mode
            // the test enters to move the elephant.
            Shown(go, "ShowLookButton", "ShowControlButton");
            Stage.Button(go, Left + "Walk", typeof(MangRenMoXiang_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            GameObject scene = Stage.Node(look.gameObject, "Scene");
            MangRenMoXiang_Contorller c = scene.AddComponent<MangRenMoXiang_Contorller>();
            c.Scene = new[] { Stage.Node(scene, "Out"), Stage.Node(scene, "In") };
            c.ClickItem = Stage.Node(scene, "Man", typeof(Animator)).AddComponent<MangRenMoXiang_Item>();
            (man = c.ClickItem.GetComponent<Animator>()).Play("Idle");
            // Colliders are placed apart: LookType at x = -2, Trunk at x = 2 and Ground at z = -2.
            At(Stage.Node(scene, "DX/LookType", typeof(BoxCollider)), -2, 0);
            part = At(Stage.Node(scene, "DX/Hit/Trunk", typeof(BoxCollider)), 2, 0);
            // The picture path given here is the prefix expected on the sprite name shown in
            // PicPlane.
            part.gameObject.AddComponent<MangRenMoXiang_ClickItem>().ClickItemPicPath = "Trunk";
            ground = At(Stage.Node(scene, "Ground", typeof(BoxCollider)), 0, -2);
            // The elephant's Move component is assigned to the controller at speed 5.
            c.MoveItem = (elephant = Stage.Node(scene, "Elephant").transform).gameObject.AddComponent<MangRenMoXiang_Move>();
            c.MoveItem.MoveSpeed = 5;
            // The Model child carries the animator and the animation-event receiver that the test
            // sends Walk to.
            Stage.Node(elephant.gameObject, "Model", typeof(Animator), typeof(MangRenMoXiag_AnimationrEnevt));
        });
        MangRenMoXiangPlane plane = Stage.Plane<MangRenMoXiangPlane>();
        Stage.Click(plane, "LookButton");
        // Reached through GameManager's lookTarget, so the tap hits the same LookType node built
        // in the scene callback.
        Stage.Tap(GameManager.Instance.lookTarget.Find("Scene/DX/LookType"));
        Assert.True(man.GetBool("Cry") && Stage.Playing(SoundTypeEnum.MangRenMoXiang_Song));

        Stage.Click(plane, "Walk");
        Stage.Tap(ground);
        Host.RunSeconds(1);
        // The ground point is 2 units away; at speed 5 that takes 0.4 s, so after 1 s the elephant
        // is expected to have stopped near z = -2, within [-2.6, -1.5].
        Assert.InRange(elephant.position.z, -2.6f, -1.5f);
        // An animation event of the step clip: Walk(1) is the right foot.
        elephant.Find("Model").SendMessage("Walk", 1);
        Assert.True(Stage.Playing(SoundTypeEnum.MangRenMoXiang_Rightfoot2));

        Stage.Click(plane, "ControlButton");
        Stage.Tap(part);
        // Assert.Single both requires exactly one open PicPlane and returns it.
        PicPlane pic = Assert.Single(Stage.Open<PicPlane>());
        Assert.StartsWith("Trunk", pic.transform.Find("root/picFrame/pic").GetComponent<Image>().sprite.name);
        Stage.NoExceptions();
    }

    /// <summary>99 BingMaYong: Control shows the warriors with the opening narration, which holds taps off; a tapped warrior gives way to the next with a flash and its narration; Look shows the army.</summary>
    [Fact]
    public void BingMaYong()
    {
        GameObject army = null, warriors = null;
        BingMaYong_Item[] w = new BingMaYong_Item[2];
        Stage.StartLesson<BingMaYongPlane>(CoursewareName.BingMaYong, go => Shown(go, "ShowLookButton", "ShowControlButton"), look =>
        {
            army = Stage.Node(look.gameObject, "Scene/Army");
            warriors = Stage.Node(look.gameObject, "Scene/Warriors");
            for (int i = 0; i < 2; i++)
                w[i] = Stage.SceneItem<BingMaYong_Item>(warriors.transform, "W" + i, ButtonType.Type1Button + i);
            // TypeObj is ordered army then warriors; Look shows the first and Control the second.
            Stage.Node(look.gameObject, "Scene").AddComponent<BingMaYong_Contorller>().TypeObj = new[] { army, warriors };
        });
        BingMaYongPlane plane = Stage.Plane<BingMaYongPlane>();
        Stage.Click(plane, "ControlButton");
        Assert.True(warriors.activeSelf && !army.activeSelf && w[0].gameObject.activeSelf && !w[1].gameObject.activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.BingMaYong_1));
        // Tapped while the opening narration plays, so the tap is refused and W0 stays in place.
        Stage.Tap(w[0]);
        Assert.True(w[0].gameObject.activeSelf);

        // Waits up to 1.1 s for BingMaYong_1 to finish before tapping again.
        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.BingMaYong_1), 1.1f));
        Stage.Tap(w[0]);
        Assert.True(w[1].gameObject.activeSelf && !w[0].gameObject.activeSelf);
        // One EffectPlane is expected to be open, the flash that comes with the switch to W1.
        Assert.True(Stage.Playing(SoundTypeEnum.BingMaYong_2) && Stage.Open<EffectPlane>().Length == 1);
        Stage.Click(plane, "LookButton");
        Assert.True(army.activeSelf && !warriors.activeSelf);
        Stage.NoExceptions();
    }

    /// <summary>100 JiuSeLu: the deer's music and water play; a tap on the pond runs the deer there with its steps, it drinks on arrival, then sleeps when left idle.</summary>
    [Fact]
    public void JiuSeLu()
    {
        JiuSeLu_Item deer = null;
        Transform pond = null;
        // Null panel callback: this lesson needs no panel flags or extra buttons.
        Stage.StartLesson<JiusSeLuPlane>(CoursewareName.JiuSeLu, null, look =>
        {
            // The item goes on Player, the parent of Model, so the animator is found later with
            // GetComponentInChildren.
            deer = Stage.Node(look.gameObject, "Player/Model", typeof(Animator)).transform.parent.gameObject.AddComponent<JiuSeLu_Item>();
            deer.MoveSpeed = 0.1f;
            // SleepTime of 1 is the idle time the final check waits for, with a 0.1 s margin.
            deer.SleepTime = 1;
            pond = At(Stage.Node(look.gameObject, "Pond", typeof(BoxCollider)), 2, 0);
            pond.gameObject.AddComponent<JiuSeLu_ClickItem>().ButtonType = ButtonType.Type1Button;
        });
        Animator animator = deer.GetComponentInChildren<Animator>();
        Assert.True(Stage.Playing(SoundTypeEnum.JiuSeLu_BGM) && Stage.Playing(SoundTypeEnum.JiuSeLu_Water));
        Stage.Tap(pond);
        Assert.True(animator.GetBool("Run"));
        // Forces the Run state and runs two frames before checking that the step sound has
        // started.
        animator.Play("Run");
        Host.RunFrames(2);
        Assert.True(Stage.Playing(SoundTypeEnum.JiuSeLu_Move));
        Assert.True(Host.RunUntil(() => animator.GetBool("Drink"), 1));
        // On arrival the deer is past x = 1.4, close to the pond at x = 2, and its step sound has
        // stopped.
        Assert.True(deer.transform.position.x > 1.4f && !Stage.Playing(SoundTypeEnum.JiuSeLu_Move));
        // Returning to Idle starts the idle period that leads to Sleep.
        animator.Play("Idle");
        Assert.True(Host.RunUntil(() => animator.GetBool("Sleep"), 1.1f));
        Stage.NoExceptions();
    }

    /// <summary>101 ShuiMoXiaHe: Control hides the lotus items and shows them again on the next press; the fish swim.</summary>
    [Fact]
    public void ShuiMoXiaHe()
    {
        ShuiMoXiaHe_Item[] lotus = new ShuiMoXiaHe_Item[2];
        ShuiMoXiaHe_Fish fish = null;
        Stage.StartLesson<ShuiMoXiHePlane>(CoursewareName.ShuiMoXiaHe, go => Shown(go, "ShowControlButton"), look =>
        {
            for (int i = 0; i < 2; i++)
                lotus[i] = Stage.SceneItem<ShuiMoXiaHe_Item>(look, "Lotus/" + i);
            fish = Stage.Node(look.gameObject, "Fish").AddComponent<ShuiMoXiaHe_Fish>();
            // The fish moves with the look target itself as its centre, at speed 1.
            fish.CenterTrans = look;
            fish.MoveSpeed = 1;
        });
        ShuiMoXiHePlane plane = Stage.Plane<ShuiMoXiHePlane>();
        Vector3 start = fish.transform.position;
        Stage.Click(plane, "ControlButton");
        // The first Control press hides every lotus; the second shows them all again.
        Assert.All(lotus, l => Assert.False(l.gameObject.activeSelf));
        Stage.Click(plane, "ControlButton");
        Assert.All(lotus, l => Assert.True(l.gameObject.activeSelf));
        // Only checks that the fish has left its start position, not where it went.
        Assert.NotEqual(start, fish.transform.position);
        Stage.NoExceptions();
    }

    /// <summary>102 LanYuChongShu: Control shows the tall variant with its music; a tapped musician plays, the other turns its pivot and head to it; Look brings back the short variant and its music.</summary>
    [Fact]
    public void LanYuChongShu()
    {
        GameObject[] variants = null;
        LanYuChongShu_Item[] m = new LanYuChongShu_Item[2];
        Stage.StartLesson<LanYuChongShuPlane>(CoursewareName.LanYuChongShu, go => Shown(go, "ShowLookButton", "ShowControlButton"), look =>
        {
            Stage.Node(look.gameObject, "TouchPos");
            GameObject scene = Stage.Node(look.gameObject, "Scene");
            for (int i = 0; i < 2; i++)
            {
                m[i] = Stage.SceneItem<LanYuChongShu_Item>(scene.transform, "M" + i, ButtonType.Type1Button + i);
                m[i].gameObject.AddComponent<Animator>();
                // 3 * i - 1.5 places M0 at x = -1.5 and M1 at x = 1.5.
                At(m[i].gameObject, 3 * i - 1.5f, 0);
                // Sets the four transforms by reflection. GetField(string) finds only public
                // fields, so each name must stay a public field of exactly that spelling, or
                // GetField returns null and SetValue throws.
                foreach (string t in new[] { "Pivo", "Head", "PivoRotate", "HeadRotete" })
                    typeof(LanYuChongShu_Item).GetField(t).SetValue(m[i], Stage.Node(m[i].gameObject, t).transform);
                // One LookType for Type1Button with two rotations; the asserts expect the first (y
                // 30) on the pivot and the second (y 60) on the head.
                m[i].lookTypes = new[] { new LanYuChongShu_Item.LookType { ButtonType = ButtonType.Type1Button, Rotate = new[] { new Vector3(0, 30, 0), new Vector3(0, 60, 0) } } };
            }
            LanYuChongShu_Contorller c = scene.AddComponent<LanYuChongShu_Contorller>();
            // Index 0 is the short variant shown in Look mode and index 1 the tall one shown in
            // Control.
            c.SceneItem = variants = new[] { Stage.Node(scene, "Short"), Stage.Node(scene, "Tall") };
            c.Items = m;
        });
        LanYuChongShuPlane plane = Stage.Plane<LanYuChongShuPlane>();
        Stage.Click(plane, "ControlButton");
        Assert.True(variants[1].activeSelf && !variants[0].activeSelf);
        // The variant music may start after the switch, so the test waits up to 3 s for it.
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_LanYuChongShu2), 3));
        Stage.Tap(m[0]);
        Assert.True(m[0].GetComponent<Animator>().GetBool("Move") && m[1].GetComponent<Animator>().GetBool("Idle"));
        // Compared to 2 decimal places on the listener that was not tapped.
        Assert.Equal(60f, m[1].Head.eulerAngles.y, 2);
        Assert.Equal(30f, m[1].Pivo.eulerAngles.y, 2);
        Stage.Click(plane, "LookButton");
        Assert.True(variants[0].activeSelf && !variants[1].activeSelf);
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_LanYuChongShu), 3));
        Stage.NoExceptions();
    }

    /// <summary>103 ZhongGuoJie: a knot button hides the first knot and shows its own variant in its group with a sound; reset brings the first knot and each group's default back.</summary>
    [Fact]
    public void ZhongGuoJie()
    {
        zhongGuoJie_Item first = null;
        zhongGuoJie_Item[] knots = new zhongGuoJie_Item[3];
        Stage.StartLesson<ZhongGuoJiePlane>(CoursewareName.ZhongGuoJie, go =>
        {
            Shown(go, "ShowResetButton");
            Stage.Button(go, Left + "K1", typeof(ZhongGuoJie_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "K5", typeof(ZhongGuoJie_ItemButton), ButtonType.Type5Button);
        }, look =>
        {
            first = Stage.SceneItem<zhongGuoJie_Item>(look, "Scene/Item/ChuShi");
            // Group G1 holds Default and K1; group G2 holds only K5.
            knots[0] = Stage.SceneItem<zhongGuoJie_Item>(look, "Scene/Item/G1/Default");
            knots[1] = Stage.SceneItem<zhongGuoJie_Item>(look, "Scene/Item/G1/K1", ButtonType.Type1Button);
            knots[2] = Stage.SceneItem<zhongGuoJie_Item>(look, "Scene/Item/G2/K5", ButtonType.Type5Button);
            foreach (string g in new[] { "G1", "G2" })
                look.Find("Scene/Item/" + g).gameObject.AddComponent<ZhongGuoJie_Contorller>();
        });
        ZhongGuoJiePlane plane = Stage.Plane<ZhongGuoJiePlane>();
        // At start, the first knot and G1's default are shown and K1 is hidden.
        Assert.True(first.gameObject.activeSelf && knots[0].gameObject.activeSelf && !knots[1].gameObject.activeSelf);
        Stage.Click(plane, "K1");
        Assert.True(!first.gameObject.activeSelf && !knots[0].gameObject.activeSelf && knots[1].gameObject.activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.ZhongGuoJie_Show));
        Stage.Click(plane, "K5");
        Assert.True(knots[2].gameObject.activeSelf);
        Stage.Click(plane, "ReSetButton");
        // Reset restores the first knot and G1's default and hides both shown variants.
        Assert.True(first.gameObject.activeSelf && knots[0].gameObject.activeSelf && !knots[1].gameObject.activeSelf && !knots[2].gameObject.activeSelf);
        Stage.NoExceptions();
    }

    /// <summary>104 CaiDengMi: the first lantern shows at start; a tap reads its riddle and shows its picture, locking the buttons' switch until the reading ends; a second tap turns it to the answer with the answer audio.</summary>
    [Fact]
    public void CaiDengMi()
    {
        CaiDengMi_Item[] lanterns = new CaiDengMi_Item[2];
        // The side loop overwrites answer[i], so it keeps the Back sprite, the second one created
        // for each lantern.
        Sprite[] answer = new Sprite[2];
        Stage.StartLesson<CaiDengMiPlane>(CoursewareName.CaiDengMi, go =>
        {
            Stage.Button(go, Left + "L1", typeof(CaiDengMi_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "L2", typeof(CaiDengMi_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            for (int i = 0; i < 2; i++)
            {
                GameObject lantern = Stage.Node(look.gameObject, "L" + i);
                foreach (string side in new[] { "Front", "Back" })
                    answer[i] = Stage.Node(lantern, "MIDI/" + side, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
                // Adds a BoxCollider on MIDI/Front; no collider is added to Back.
                Stage.Node(lantern, "MIDI/Front", typeof(BoxCollider));
                lanterns[i] = lantern.AddComponent<CaiDengMi_Item>();
                lanterns[i].ItemType = ButtonType.Type1Button + i;
                // "Riddle" plus the index is the prefix expected on the PicPlane sprite after the
                // first tap.
                lanterns[i].PicPath = "Riddle" + i;
            }
        });
        CaiDengMiPlane plane = Stage.Plane<CaiDengMiPlane>();
        Transform midi = lanterns[0].transform.Find("MIDI");
        Assert.True(lanterns[0].gameObject.activeSelf && !lanterns[1].gameObject.activeSelf);
        // Before any tap, the item's Answer renderer does not show the Back sprite.
        Assert.NotSame(answer[0], lanterns[0].Answer.sprite);

        // helperPos is not set in the scene callback, so the item provides it itself.
        Stage.Tap(lanterns[0].helperPos);
        // While the riddle is read, the camera distance is expected to be exactly 1.
        Assert.True(Stage.Playing(SoundTypeEnum.CaiDengMi_TingTai) && GameManager.Instance.d3Camera.GetComponent<TP_Camera>().curDis == 1f);
        Assert.StartsWith("Riddle0", Assert.Single(Stage.Open<PicPlane>()).transform.Find("root/picFrame/pic").GetComponent<Image>().sprite.name);
        // Clicked during the reading, so the switch to lantern 2 is refused.
        Stage.Click(plane, "L2");
        Assert.False(lanterns[1].gameObject.activeSelf);

        // After 1.1 s the reading is over and a second tap is accepted.
        Host.RunSeconds(1.1f);
        Stage.Tap(lanterns[0].helperPos);
        Assert.True(Stage.Playing(SoundTypeEnum.CaiDengMi_Show) && Stage.Playing(SoundTypeEnum.CaiDengMi_QieZi));
        Assert.Same(answer[0], lanterns[0].Answer.sprite);
        Host.RunSeconds(1);
        // One second after the answer tap, MIDI has turned to 180 degrees about y, checked to 1
        // decimal place.
        Assert.Equal(180f, midi.localEulerAngles.y, 1);
        Stage.Click(plane, "L2");
        Assert.True(lanterns[1].gameObject.activeSelf && !lanterns[0].gameObject.activeSelf);
        Stage.NoExceptions();
    }

    /// <summary>
    /// Sets each named inspector flag on the panel to true.
    /// </summary>
    static void Shown(GameObject panel, params string[] flags)
    {
        foreach (string flag in flags)
            Stage.Inspector(panel, flag, true);
    }

    /// <summary>
    /// Places the object at (x, 0, z) in world space and returns its transform, so the result can
    /// be tapped or stored directly.
    /// </summary>
    static Transform At(GameObject go, float x, float z)
    {
        go.transform.position = new Vector3(x, 0, z);
        return go.transform;
    }
}
