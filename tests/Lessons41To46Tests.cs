/*
 * Drives lessons 41 to 46 end to end. Each test calls Stage.StartLesson with one callback that
 * builds the panel's buttons and fields on go, and one that fills the scene items found under
 * look. It then clicks buttons, advances time with Host and asserts on animator parameters, active
 * objects, playing sounds and button interactability. Waits are set just past the small Time,
 * ResetTime or wait values each test assigns, so timed steps have fired by the next check. Locals
 * captured in the callbacks hand scene objects to the assertions, Buttons builds the numbered item
 * buttons most tests use, and each test ends with NoExceptions.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Lessons 41–46, each started in PackageMateril mode and driven through its panel buttons.</summary>
public class Lessons41To46Tests
{
    /// <summary>
    /// Path prefix of the lower-left button group; button names such as "B1" or "Lv1/B1" are
    /// appended to it when the buttons are created.
    /// </summary>
    const string Left = "root/Button/DownLeftButton/";

    /// <summary>41 DaYuZhiShui: B1 lowers the sluice (water and its loop), B2 raises it and stops the water after Time, unless it is lowered again first; the two alternate.</summary>
    [Fact]
    public void DaYuZhiShui()
    {
        // Set inside the scene callback and read by the assertions, so it is null until
        // StartLesson has run that callback.
        DaYuZhiShui_Item sluice = null;
        // Buttons gives B1 ButtonType 1 and B2 ButtonType 2, both with ResetTime 1.
        Stage.StartLesson<DaYuZhiShuiPlane>(CoursewareName.DaYuZhiShui, go => Buttons(go, typeof(DaYuZhiShui_ItemButton), 1, 1, 2), look =>
        {
            sluice = Stage.SceneItem<DaYuZhiShui_Item>(look, "Scene/大禹治水/Item");
            // The item gets an Animator so its Down and Up parameters can be read back, and Water
            // gets a bare ParticleSystem so isPlaying can be checked.
            sluice.gameObject.AddComponent<Animator>();
            sluice.Water = new GameObject("Water").AddComponent<ParticleSystem>();
            // Time 1 keeps the raise-and-stop wait short enough for the 2.2-second pause after B2.
            sluice.Time = 1;
        });
        DaYuZhiShuiPlane plane = Stage.Plane<DaYuZhiShuiPlane>();

        Stage.Click(plane, "B1");
        Assert.True(sluice.Water.isPlaying && sluice.GetComponent<Animator>().GetBool("Down"));
        Assert.True(Stage.Playing(SoundTypeEnum.DaYuZhiShui_Water));
        // Right after B1 both buttons are locked; after 1.1 seconds, just past ResetTime 1, only
        // B2 is free, which shows the two alternating.
        Assert.False(Stage.Btn(plane, "B1").interactable || Stage.Btn(plane, "B2").interactable);
        Host.RunSeconds(1.1f);
        Assert.True(Stage.Btn(plane, "B2").interactable && !Stage.Btn(plane, "B1").interactable);

        Stage.Click(plane, "B2");
        Assert.True(Stage.Playing(SoundTypeEnum.DaYuZhiShui_Water_Up) && sluice.GetComponent<Animator>().GetBool("Up"));
        // 2.2 seconds is past both Time 1 and ResetTime 1, so the water is stopped and B1 is free
        // again.
        Host.RunSeconds(2.2f);
        Assert.False(sluice.Water.isPlaying || Stage.Playing(SoundTypeEnum.DaYuZhiShui_Water));
        Assert.True(Stage.Btn(plane, "B1").interactable && !Stage.Btn(plane, "B2").interactable);

        // With Time 2 the stop scheduled by B2 is still pending when B1 lowers the sluice again
        // 1.1 seconds later; at the final check 2.2 seconds have passed since B2, so water still
        // playing shows the new lowering cancelled that stop.
        sluice.Time = 2;
        foreach (string b in new[] { "B1", "B2", "B1" })
        {
            Stage.Click(plane, b);
            Host.RunSeconds(1.1f);
        }
        Assert.True(sluice.Water.isPlaying && Stage.Playing(SoundTypeEnum.DaYuZhiShui_Water));
        NoExceptions();
    }

    /// <summary>42 BaoJiaoZi: step one's buttons show their fillings; "next" wants four, then makes the filling and opens step two, whose flour button shows the flour.
    /// A reset cancels the steps still waiting, and a replay slides the dough and wrapper in from their start.</summary>
    [Fact]
    public void BaoJiaoZi()
    {
        // All four levels and the plane are reassigned by each Begin, so they refer to the lesson
        // most recently started.
        BaoJiaoZi_Lv1 lv1 = null;
        BaoJiaoZi_Lv2 lv2 = null;
        BaoJiaoZi_Lv3 lv3 = null;
        BaoJiaoZi_Lv4 lv4 = null;
        BaoJiaoZiPlane plane = null;
        // Starts the lesson with the reset button on, the Next button and seven item buttons, then
        // wires small scene objects into the level components; called once per scenario.
        void Begin()
        {
            Stage.StartLesson<BaoJiaoZiPlane>(CoursewareName.BaoJiaoZi, go =>
            {
                BaoJiaoZiPlane p = go.GetComponent<BaoJiaoZiPlane>();
                Stage.Inspector(go, "ShowResetButton", true);
                Stage.Button(go, Left + "Next", typeof(BaoJiaoZi_ItemButton), ButtonType.Type0Button);
                foreach (string b in new[] { "Lv1/B1", "Lv1/B2", "Lv1/B3", "Lv1/B4", "Lv2/B8", "Lv2/B9", "Lv3/B10" })
                    Stage.Button(go, Left + b, typeof(BaoJiaoZi_ItemButton), (ButtonType)int.Parse(b.Substring(5)));
                // ButtonLv holds the three step groups; Lv2 is hidden here so the test can see it
                // appear after step one.
                p.ButtonLv = new[] { Stage.Node(go, Left + "Lv1"), Stage.Node(go, Left + "Lv2"), Stage.Node(go, Left + "Lv3") };
                p.ButtonLv[1].SetActive(false);
                // Per-step wait times, 0 then 1 second each; the test's pauses are chosen longer
                // than these.
                p.WaitLvTime = new float[] { 0, 1, 1, 1 };
                p.Effect = new Sprite[1];
                // The same Image is assigned to all four effect image fields, so a change made
                // through any of them shows on plane.EffectImage.
                p.EffectImage = p.steamImage = p.steam2Image = p.YouImage = Stage.Node(go, "root/Effect", typeof(Image)).GetComponent<Image>();
            }, look =>
            {
                lv1 = Stage.SceneItem<BaoJiaoZi_Lv1>(look, "Scene/baojiaozi/level1");
                lv2 = Stage.SceneItem<BaoJiaoZi_Lv2>(look, "Scene/baojiaozi/level2");
                lv3 = Stage.SceneItem<BaoJiaoZi_Lv3>(look, "Scene/baojiaozi/level3");
                lv4 = Stage.SceneItem<BaoJiaoZi_Lv4>(look, "Scene/baojiaozi/level4");
                BaoJiaoZi_Lv5 lv5 = Stage.SceneItem<BaoJiaoZi_Lv5>(look, "Scene/baojiaozi/level5");
                lv1.BaoJiaoZi_Item = new BaoJiaoZi_Item[4];
                for (int i = 0; i < 4; i++)
                    (lv1.BaoJiaoZi_Item[i] = Stage.SceneItem<BaoJiaoZi_Item>(lv1.transform, "V" + i, (ButtonType)(i + 1))).gameObject.SetActive(false);
                lv1.RouXian = Stage.SceneItem<BaoJiaoZi_Item>(lv1.transform, "RouXian").gameObject;
                lv1.RouXian.SetActive(false);
                lv1.Wan = new GameObject("Wan1");
                // Shui and MianFen share one object, so showing either one activates lv2.MianFen.
                lv2.Shui = lv2.MianFen = new GameObject("MianFen");
                lv2.MianTuan = new GameObject("MianTuan", typeof(TweenPosition), typeof(TweenRotation));
                (lv2.Wan = new GameObject("Wan2")).SetActive(false);
                lv2.MianFen.SetActive(false);
                // Both target positions are Vector3.right, which is what the replay checks compare
                // against at x = 1.
                lv2.pos = lv3.mianpiPos = Vector3.right;
                // Four fields share one Board object, so lv4.Zao.activeSelf also reflects the
                // other three.
                lv3.CaiBan = lv3.Xian = lv4.Zao = lv5.panzi = new GameObject("Board");
                lv3.MianPi = new GameObject("MianPi");
                // Empty arrays leave the later levels no items to go through.
                lv3.BaoJiaoZi_Item = lv4.baoJiaoZi_Items = new BaoJiaoZi_Item[0];
                lv5.Jiaozi = new BaoJiaoZi_JiaoZi[0];
            });
            plane = Stage.Plane<BaoJiaoZiPlane>();
        }
        // Clicks every button in order with no time between them, then advances time by wait; in
        // Play(4.1f, ..., "Next", "ReSetButton") the reset lands in the same frame as Next.
        void Play(float wait, params string[] buttons)
        {
            foreach (string b in buttons)
                Stage.Click(plane, b);
            Host.RunSeconds(wait);
        }
        Begin();
        // Taken from the first lesson only; the second Begin replaces lv1, and veg is not used
        // after that.
        GameObject[] veg = Array.ConvertAll(lv1.BaoJiaoZi_Item, v => v.gameObject);

        Stage.Click(plane, "Lv1/B1");
        Assert.True(veg[0].activeSelf && Stage.Playing(SoundTypeEnum.BaoJiaoZi_Ro));
        Stage.Click(plane, "Next");
        // Next with one of four fillings chosen opens exactly one MessageBox instead of advancing.
        Assert.Single(Stage.Open<MessageBox>());
        foreach (string b in new[] { "Lv1/B2", "Lv1/B3", "Lv1/B4", "Next" })
            Stage.Click(plane, b);
        Assert.True(plane.EffectImage.enabled && Stage.Playing(SoundTypeEnum.BaoJiaoZi_Effect));
        // After four fillings and Next, every filling object and the step-one button group are
        // hidden at once, before any wait.
        Assert.False(Array.Exists(veg, v => v.activeSelf) || plane.ButtonLv[0].activeSelf);

        // 1.6 seconds lets the step wait pass, after which the meat filling and the step-two
        // buttons are shown.
        Host.RunSeconds(1.6f);
        Assert.True(lv1.RouXian.activeSelf && plane.ButtonLv[1].activeSelf);
        Stage.Click(plane, "Lv2/B8");
        Assert.True(lv2.MianFen.activeSelf && Stage.Playing(SoundTypeEnum.BaoJiaoZi_MianFen));

        // Dough made before the bowl came: no bowl is left. A reset in the stove's wait keeps the stove away.
        Play(5.1f, "Lv2/B9", "Next");
        Assert.False(lv2.Wan.activeSelf);
        Play(0.5f, "Lv3/B10", "Next");
        Play(2f, "ReSetButton");
        Assert.False(lv4.Zao.activeSelf);
        // Replays both steps after the reset; with no gap between clicks, Next follows the four
        // fillings at once.
        Play(1.1f, "Lv1/B1", "Lv1/B2", "Lv1/B3", "Lv1/B4", "Next");
        Play(1.6f, "Lv2/B8", "Lv2/B9", "Next");
        // Right after step two the dough is at the origin, not at lv2.pos (x = 1).
        Assert.Equal(Vector3.zero, lv2.MianTuan.transform.localPosition);
        Host.RunSeconds(2.5f);
        // 2.5 seconds later the wrapper's x is still below mianpiPos's 1, so it moves in from its
        // start instead of jumping there.
        Assert.True(lv3.MianPi.transform.localPosition.x < 1);
        NoExceptions();

        // A reset within step one's and step two's waits: nothing of them shows afterwards.
        Begin();
        Play(1.1f, "Lv1/B1", "Lv1/B2", "Lv1/B3", "Lv1/B4", "Next");
        // 4.1 seconds after the reset is past every wait value set, so anything a step still had
        // scheduled would have appeared by now.
        Play(4.1f, "Lv2/B8", "Lv2/B9", "Next", "ReSetButton");
        Assert.False(lv1.RouXian.activeSelf || lv2.MianTuan.activeSelf || lv2.Wan.activeSelf || lv3.CaiBan.activeSelf);
        // lv1.Wan, active since it was created, stays active through the reset.
        Assert.True(lv1.Wan.activeSelf);
        NoExceptions();
    }

    /// <summary>43 FuQinHeTaDeErZiMen: a button plays its animation and line and locks the buttons for ResetTime; button 4 adds applause and holds its pose for Time.</summary>
    [Fact]
    public void FuQinHeTaDeErZiMen()
    {
        // Animator added to the boy so its numbered bool parameters can be read.
        Animator boy = null;
        // B1 to B4 get ButtonTypes 1 to 4 and ResetTime 1.
        Stage.StartLesson<FuQinHeTaDeErZiMenPlane>(CoursewareName.FuQinHeTaDeErZiMen, go => Buttons(go, typeof(FuQinHeTaDeErZiMen_ItemButton), 1, 1, 2, 3, 4), look =>
        {
            FuQinHeTaDeErZiMen_Item item = Stage.SceneItem<FuQinHeTaDeErZiMen_Item>(look, "Scene/fqhtdezm_boy@Skin");
            boy = item.gameObject.AddComponent<Animator>();
            // Time 1 is how long button 4's pose is held here.
            item.Time = 1;
        });
        FuQinHeTaDeErZiMenPlane plane = Stage.Plane<FuQinHeTaDeErZiMenPlane>();

        Stage.Click(plane, "B1");
        Assert.True(boy.GetBool("1") && Stage.Playing(SoundTypeEnum.FuQinHeTaDeErZiMen_YiGenKuaiZi));
        // Right after B1 even B4 is locked for ResetTime.
        Assert.False(Stage.Btn(plane, "B4").interactable);
        Host.RunSeconds(1.1f);
        Stage.Click(plane, "B4");
        Assert.True(boy.GetBool("4") && Stage.Playing(SoundTypeEnum.FuQinHeTaDeErZiMen_WanRen) && Stage.Playing(SoundTypeEnum.FuQinHeTaDeErZiMen_ZhangSheng));
        // 1.1 seconds passes Time 1, so parameter "4" is false again and the buttons are unlocked.
        Host.RunSeconds(1.1f);
        Assert.False(boy.GetBool("4"));
        Assert.True(Stage.Btn(plane, "B1").interactable);
        NoExceptions();
    }

    /// <summary>44 ShuJiuGe: the flowers burst in turn with the music; reset sends them to idle, flashes the effect and replays the bursts.</summary>
    [Fact]
    public void ShuJiuGe()
    {
        Animator[] flowers = null;
        Stage.StartLesson<ShuJieGePlane>(CoursewareName.ShuJiuGe, go =>
        {
            Stage.Inspector(go, "ShowResetButton", true);
            // An EffectPlane is prepared so the reset can open it; the test expects exactly one
            // open afterwards.
            Stage.Panel<EffectPlane>(UIType.EffectPlane);
        }, look =>
        {
            ShuJiuGe_Item tree = Stage.SceneItem<ShuJiuGe_Item>(look, "Scene/主枝干");
            flowers = tree.Animators = new[] { new GameObject("f0").AddComponent<Animator>(), new GameObject("f1").AddComponent<Animator>() };
            // Burst times of 0.2 and 1.5 seconds; with these, the checks just after the music
            // starts find flower 0 burst and flower 1 still waiting.
            tree.time = new[] { 0.2f, 1.5f };
        });
        ShuJieGePlane plane = Stage.Plane<ShuJieGePlane>();
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_ShuJiuGe)));
        Assert.True(flowers[0].GetBool("burst"));
        Assert.False(flowers[1].GetBool("burst"));

        Stage.Click(plane, "ReSetButton");
        Assert.True(flowers[0].GetBool("toIdle") && flowers[1].GetBool("toIdle"));
        Assert.Single(Stage.Open<EffectPlane>());
        // Two seconds passes the 1.5-second burst time, so the replay has burst flower 1 and the
        // music plays again.
        Host.RunSeconds(2);
        Assert.True(flowers[1].GetBool("burst") && Stage.Playing(SoundTypeEnum.BGM_ShuJiuGe));
        NoExceptions();
    }

    /// <summary>45 ZhongQiuYueLiang: the first moon-phase button is chosen at the start; a phase button turns the light to its angle with a click sound and takes the button effect.</summary>
    [Fact]
    public void ZhongQiuYueLiang()
    {
        ZhongQiuyueLiang_Item light = null;
        // B1 gets ButtonType 1 and B2 ButtonType 2, with ResetTime 0 so B2 can be clicked at once.
        Stage.StartLesson<ZhongQiuYueLiangPlane>(CoursewareName.ZhongQiuYueLiang, go => Buttons(go, typeof(ZhongQiuYueLiang_ItemButton), 0, 1, 2), look =>
        {
            light = Stage.SceneItem<ZhongQiuyueLiang_Item>(look, "Directional light");
            // Angle per phase: 30 for the first button, 90 for the second, as the y-rotation
            // checks expect.
            light.lightAngleList = new System.Collections.Generic.List<float> { 30, 90 };
        });
        ZhongQiuYueLiangPlane plane = Stage.Plane<ZhongQiuYueLiangPlane>();
        Host.RunSeconds(1);
        // Precision 1 compares to one decimal place; after a second the light has turned to the
        // first phase's 30 degrees with no click.
        Assert.Equal(30, light.transform.localEulerAngles.y, 1);
        // The chosen button carries a child named ButtonEffect.
        Assert.NotNull(Stage.Btn(plane, "B1").transform.Find("ButtonEffect"));

        Stage.Click(plane, "B2");
        Assert.True(Stage.Playing(SoundTypeEnum.ZhongQiuYueLiang_Button));
        Assert.NotNull(Stage.Btn(plane, "B2").transform.Find("ButtonEffect"));
        // 1.3 seconds gives the turn to 90 degrees time to finish.
        Host.RunSeconds(1.3f);
        Assert.Equal(90, light.transform.localEulerAngles.y, 1);
        NoExceptions();
    }

    /// <summary>46 SiMaGuangZaGang: in order, B1 picks up the stone and B2 throws it: the vat breaks and the boy crawls out; reset brings the start back.</summary>
    [Fact]
    public void SiMaGuangZaGang()
    {
        SiMaGuangZaGang_SiMaGuang sima = null;
        SiMaGuangZaGang_Item vat = null;
        Animator boy = null;
        Stage.StartLesson<SiMaGuangZaGangPlane>(CoursewareName.SiMaGuangZaGang, go =>
        {
            // B1 and B2 get ButtonTypes 1 and 2 with ResetTime 0.
            Buttons(go, typeof(SiMaGuangZaGang_ItmeButton), 0, 1, 2);
            Stage.Inspector(go, "ShowResetButton", true);
            SiMaGuangZaGangPlane p = go.GetComponent<SiMaGuangZaGangPlane>();
            p.Effect = new Sprite[2];
            p.EffectImage = Stage.Node(go, "root/Effect", typeof(Image)).GetComponent<Image>();
        }, look =>
        {
            sima = Stage.SceneItem<SiMaGuangZaGang_SiMaGuang>(look, "People/siMaGuang");
            sima.gameObject.AddComponent<Animator>();
            sima.Stone = new GameObject("Stone");
            SiMaGuangZaGang_Boy b = Stage.SceneItem<SiMaGuangZaGang_Boy>(look, "People/boy01");
            boy = b.gameObject.AddComponent<Animator>();
            // The boy's time is 0.5; the 0.6-second wait after the throw passes it.
            b.time = 0.5f;
            vat = Stage.SceneItem<SiMaGuangZaGang_Item>(look, "Scene/Item");
            vat.Gang1 = new GameObject("Gang1");
            vat.Gang2 = new GameObject("Gang2");
        });
        SiMaGuangZaGangPlane plane = Stage.Plane<SiMaGuangZaGangPlane>();
        Assert.True(boy.GetBool("IsDrown") && sima.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("着急动作"));
        // Clicked before B1, B2 changes nothing: no stone and no broken vat.
        Stage.Click(plane, "B2");
        Assert.False(sima.Stone.activeSelf || vat.Gang2.activeSelf);

        Stage.Click(plane, "B1");
        Assert.True(sima.Stone.activeSelf && Stage.Btn(plane, "B2").interactable && !Stage.Btn(plane, "B1").interactable);
        Stage.Click(plane, "B2");
        Assert.True(Stage.Playing(SoundTypeEnum.SiMaGuangZaGang_Hey) && sima.GetComponent<Animator>().GetBool("Shoot"));
        Host.RunSeconds(0.6f);
        Assert.True(vat.Gang2.activeSelf && !vat.Gang1.activeSelf && boy.GetBool("IsCrawl") && !boy.GetBool("IsDrown"));

        Stage.Click(plane, "ReSetButton");
        // The reset restores the whole vat, the drowning boy, the hidden stone and a free B1.
        Assert.True(vat.Gang1.activeSelf && boy.GetBool("IsDrown") && !sima.Stone.activeSelf && Stage.Btn(plane, "B1").interactable);
        NoExceptions();
    }

    /// <summary>Item buttons B1..Bn of the given type and ButtonTypes (Type1 for 1 ...) under DownLeftButton, each with the ResetTime given.</summary>
    static void Buttons(GameObject panel, Type type, float resetTime, params int[] types)
    {
        // Button i+1 gets types[i] as its ButtonType, so types (1, 2) give B1 Type1 and B2 Type2;
        // every button gets the same resetTime.
        for (int i = 0; i < types.Length; i++)
            Stage.Button(panel, Left + "B" + (i + 1), type, (ButtonType)types[i]).GetComponent<ItemButton>().ResetTime = resetTime;
    }

    /// <summary>No exception and no error was logged.</summary>
    static void NoExceptions()
    {
        // Fails if Host.Logs holds any entry of type Exception or Error, whichever step produced
        // it.
        Assert.DoesNotContain(Host.Logs, l => l.type == LogType.Exception || l.type == LogType.Error);
    }
}
