/*
 * Runs lessons 73 to 78 as xUnit facts in the same pattern. Each fact builds its panel buttons and
 * scene nodes in the StartLesson callbacks, keeps the objects it needs in locals, then presses
 * buttons or taps items while Host advances time. Several facts show the reset button and check
 * that reset returns the lesson to its starting state. Timing is set in the callbacks, for example
 * clip lengths or per-step times, and the later RunSeconds and RunUntil waits depend on those
 * values.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using Xunit;

/// <summary>Lessons 73 to 78, each started in PackageMateril mode and driven through its panel and 3-D taps.</summary>
public class Lessons73To78Tests
{
    /// <summary>
    /// Same lower-left prefix used to create and find the step buttons.
    /// </summary>
    const string Left = "root/Button/DownLeftButton/";

    /// <summary>73 HuaiSuXieZi: the writing steps go in button order, each plays the strokes (Index) and then its sound; the first turns the camera, reset turns it back.</summary>
    [Fact]
    public void HuaiSuXieZi()
    {
        Animator brush = null;
        Stage.StartLesson<HuaiSuXieZiPlane>(CoursewareName.HuaiSuXieZi, go =>
        {
            Stage.Inspector(go, "ShowResetButton", true);
            Stage.Button(go, Left + "Step1", typeof(HuaiSuXieZi_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Step2", typeof(HuaiSuXieZi_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            brush = Stage.Node(look.gameObject, "SuHuai/Brush", typeof(Animator)).GetComponent<Animator>();
            // One time per step (0.5 s each); the Show sound is given 0.6 s after Step1, which
            // depends on the first value.
            Stage.Node(look.gameObject, "SuHuai").AddComponent<HuaiSuXieZi_Item>().time = new[] { 0.5f, 0.5f };
        });
        HuaiSuXieZiPlane plane = Stage.Plane<HuaiSuXieZiPlane>();
        TP_Camera camera = GameManager.Instance.d3Camera.GetComponent<TP_Camera>();
        // Only Step1 is free at start, so the steps must go in button order.
        Assert.True(Stage.Btn(plane, "Step1").interactable && !Stage.Btn(plane, "Step2").interactable);

        Stage.Click(plane, "Step1");
        // Step1 sets the brush's Index bool and turns the camera to exactly −35 on mouseX.
        Assert.True(brush.GetBool("Index") && camera.mouseX == -35f);
        Assert.True(!Stage.Btn(plane, "Step1").interactable && Stage.Btn(plane, "Step2").interactable);
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.HuaiSuXieZi_Show), 0.6f));
        Stage.Click(plane, "Step2");
        Assert.False(Stage.Btn(plane, "Step2").interactable);

        Stage.Click(plane, "ReSetButton");
        Assert.True(brush.GetBool("Reset") && camera.mouseX == 0f);
        // Reset frees Step1 again and locks Step2, so the order starts over.
        Assert.True(Stage.Btn(plane, "Step1").interactable && !Stage.Btn(plane, "Step2").interactable);
        Stage.Click(plane, "Step1");
        Assert.True(Stage.Btn(plane, "Step2").interactable);
        Stage.NoExceptions();
    }

    /// <summary>74 ChengMenLiXue: after the boys' talk, five taps add snow and free the button; it plays the timeline and the snow clears; reset stops the timeline.</summary>
    [Fact]
    public void ChengMenLiXue()
    {
        PlayableDirector director = null;
        ChengMenLiXue_ClickItem field = null;
        GameObject[] snow = null;
        Stage.StartLesson<ChengMenLiXuePlane>(CoursewareName.ChengMenLiXue, go =>
        {
            Stage.Inspector(go, "ShowResetButton", true);
            // Visit starts locked; five taps on the field are meant to free it.
            Stage.Button(go, Left + "Visit", typeof(ChengMenLiXue_ItemButton), ButtonType.Type1Button).GetComponent<Button>().interactable = false;
        }, look =>
        {
            field = Stage.Node(look.gameObject, "ClickItem", typeof(BoxCollider)).AddComponent<ChengMenLiXue_ClickItem>();
            // An empty item array is given so the lesson has its item without any entries.
            Stage.Node(look.gameObject, "Scene/Item").AddComponent<ChengMenLiXue_Item>().item = new ChengMenLiXue_Item[0];
            GameObject people = Stage.Node(look.gameObject, "Scene/People", typeof(PlayableDirector));
            ChengMenLiXue_PoepleControl control = people.AddComponent<ChengMenLiXue_PoepleControl>();
            director = control.PlayableDirector = people.GetComponent<PlayableDirector>();
            // With playOnAwake off, the director only starts when Visit is pressed.
            director.playOnAwake = false;
            ChengMenLiXue_Boy boy = Stage.Node(people, "Boy", typeof(Animator)).AddComponent<ChengMenLiXue_Boy>();
            boy.ButtonType = ButtonType.Type2Button;
            boy.AudioSource = boy.gameObject.AddComponent<AudioSource>();
            // 500 samples, 1 channel, 1000 Hz makes a 0.5 s talk clip; the field's collider must
            // come on within 1 s.
            boy.AudioSource.clip = AudioClip.Create("Talk", 500, 1, 1000, false);
            snow = boy.Snow = new[] { Stage.Node(people, "Snow0"), Stage.Node(people, "Snow1") };
            boy.Time = 0.5f;
            control.boys = new[] { boy };
            control.ChengMenLiXue_Teacher = Stage.Node(people, "Teacher").AddComponent<ChengMenLiXue_Teacher>();
            control.ChengMenLiXue_Teacher.AudioSource = control.ChengMenLiXue_Teacher.gameObject.AddComponent<AudioSource>();
        });
        ChengMenLiXuePlane plane = Stage.Plane<ChengMenLiXuePlane>();
        Assert.True(Host.RunUntil(() => field.GetComponent<Collider>().enabled, 1f));
        // Visit must stay locked before each of the five taps and be free only after the fifth.
        for (int i = 0; i < 5; i++)
        {
            Assert.False(Stage.Btn(plane, "Visit").interactable);
            Stage.Tap(field);
        }
        Assert.True(Stage.Btn(plane, "Visit").interactable && snow[0].activeSelf && snow[1].activeSelf);

        Stage.Click(plane, "Visit");
        Assert.True(director.state == PlayState.Playing && !Stage.Btn(plane, "Visit").interactable);
        // boy.Time is 0.5 s, so both snow objects are expected off after that wait.
        Host.RunSeconds(0.5f);
        Assert.False(snow[0].activeSelf || snow[1].activeSelf);
        Stage.Click(plane, "ReSetButton");
        // Reset leaves the director paused at time 0, not stopped.
        Assert.True(director.state == PlayState.Paused && director.time == 0);
        Stage.NoExceptions();
    }
    /// <summary>75 SanZiJing: a tapped child reads the classic (Read, the song) and can't be tapped again until its SongTime has passed.</summary>
    [Fact]
    public void SanZiJing()
    {
        SanZiJing_Item[] kids = new SanZiJing_Item[2];
        Stage.StartLesson<SanZiJingPlane>(CoursewareName.SanZiJing, null, look =>
        {
            for (int i = 0; i < 2; i++)
            {
                GameObject kid = Stage.Node(look.gameObject, "Kids/" + i, typeof(Animator), typeof(BoxCollider));
                // Sets x to 4i − 2, giving −2 and 2, so the two children stand apart.
                kid.transform.localPosition = Vector3.right * (4 * i - 2);
                kids[i] = kid.AddComponent<SanZiJing_Item>();
                kids[i].SongTime = 1f;
            }
        });
        Stage.Tap(kids[0]);
        Assert.True(kids[0].GetComponent<Animator>().GetBool("Read") && Stage.Playing(SoundTypeEnum.SanZiJing_Song));
        // A reading child's collider turns off, and the other child is not affected.
        Assert.False(kids[0].GetComponent<Collider>().enabled || kids[1].GetComponent<Animator>().GetBool("Read"));
        // SongTime is 1 s, so after that wait Read is false again.
        Host.RunSeconds(1f);
        Assert.False(kids[0].GetComponent<Animator>().GetBool("Read"));
        Stage.Tap(kids[1]);
        // The first child's collider is back on by the time the second is tapped.
        Assert.True(kids[1].GetComponent<Animator>().GetBool("Read") && kids[0].GetComponent<Collider>().enabled);
        Stage.NoExceptions();
    }

    /// <summary>76 QuYuanBeiMi: seven steps in button order animate the sachet (Index) with their narration; after the seventh the boy appears, talks and dances; reset starts over.</summary>
    [Fact]
    public void QuYuanBeiMi()
    {
        QuYuanBeiMi_Item quYuan = null;
        Stage.StartLesson<QuYuanBeiMiPlane>(CoursewareName.QuYuanBeiMi, go =>
        {
            Stage.Inspector(go, "ShowResetButton", true);
            for (int i = 1; i <= 7; i++)
                Stage.Button(go, Left + "Step" + i, typeof(QuYuanbeiMi_ItemButton), (ButtonType)i);
        }, look =>
        {
            quYuan = Stage.Node(look.gameObject, "QuYuan").AddComponent<QuYuanBeiMi_Item>();
            quYuan.Boy = Stage.Node(quYuan.gameObject, "Boy", typeof(Animator));
            quYuan.XieDai = Stage.Node(quYuan.gameObject, "XieDai", typeof(Animator));
            quYuan.TalkTime = 0.5f;
        });
        // 8000 samples at 1000 Hz makes an 8 s clip, so HDJ is still playing after the 3 s wait
        // plus up to 2 s more.
        Host.RegisterResource("Audios/QuYuanBeiMi_HDJ", AudioClip.Create("QuYuanBeiMi_HDJ", 8000, 1, 1000, false));
        QuYuanBeiMiPlane plane = Stage.Plane<QuYuanBeiMiPlane>();
        Animator sachet = quYuan.XieDai.GetComponent<Animator>();
        // The opening sound plays at start, and every step after the first is locked.
        Assert.True(Stage.Playing(SoundTypeEnum.QuYuanBeiMi_LGT) && !Stage.Btn(plane, "Step2").interactable);

        Stage.Click(plane, "Step1");
        Assert.True(sachet.GetInteger("Index") == 1 && Stage.Playing(SoundTypeEnum.QuYuanBeiMi_HYHBGX));
        Assert.True(!Stage.Btn(plane, "Step1").interactable && Stage.Btn(plane, "Step2").interactable);
        // Steps 2 to 7 are pressed in order, each freed by the one before.
        for (int i = 2; i <= 7; i++)
            Stage.Click(plane, "Step" + i);
        Assert.True(sachet.GetInteger("Index") == 7 && Stage.Playing(SoundTypeEnum.QuYuanBeiMi_HDJ));
        Host.RunSeconds(3f);
        // After the seventh step the sachet hides and the boy appears and talks; TalkTime is 0.5 s
        // before the dance music.
        Assert.True(quYuan.Boy.activeSelf && !quYuan.XieDai.activeSelf && Stage.Playing(SoundTypeEnum.QuYuanBeiMi_Talk));
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_QuYuanBeiMi1), 2f));
        Assert.True(quYuan.Boy.GetComponent<Animator>().GetBool("Move"));

        Assert.True(Stage.Playing(SoundTypeEnum.QuYuanBeiMi_HDJ));
        Stage.Click(plane, "ReSetButton");
        // Reset hides the boy, shows the sachet again and sets Index back to 0.
        Assert.True(!quYuan.Boy.activeSelf && quYuan.XieDai.activeSelf && sachet.GetInteger("Index") == 0);
        Assert.True(Stage.Playing(SoundTypeEnum.QuYuanBeiMi_LGT));
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_QuYuanBeiMi), 3f));
        Assert.True(Stage.Btn(plane, "Step1").interactable && !Stage.Btn(plane, "Step7").interactable);
        Stage.NoExceptions();
    }

    /// <summary>77 FangYanHua: a firework goes up by itself and one more at every tap: it flies up with its sound, bursts in front of the camera into its effect with a boom and goes back to the pool.</summary>
    [Fact]
    public void FangYanHua()
    {
        // No panel buttons are needed, so the panel callback is null.
        Stage.StartLesson<FangYanHuaPlane>(CoursewareName.FangYanHua, null, look =>
        {
            FangYanHua_Controller controller = Stage.Node(look.gameObject, "Item").AddComponent<FangYanHua_Controller>();
            // Each entry names a prefab key; Pos sets the spawn point at z −2.
            controller.itemtype = new[] { "Rocket" };
            controller.Pos = new Vector3(0, 0, -2);
        }, new Dictionary<string, Object>
        {
            ["Rocket"] = Host.CreatePrefab(() => new GameObject("Rocket", typeof(FangYanHua_Item))),
            ["RocketEffect"] = Host.CreatePrefab(() => new GameObject("RocketEffect")),
        });
        // The first firework must appear on its own within a second.
        Assert.True(Host.RunUntil(() => GameObject.Find("Rocket(Clone)") != null, 1f));
        GameObject rocket = GameObject.Find("Rocket(Clone)");
        Assert.True(Stage.Playing(SoundTypeEnum.FangYanHua_Show));
        // Going inactive means the rocket burst and was returned.
        Assert.True(Host.RunUntil(() => !rocket.activeSelf, 1.1f));
        // The effect copy is placed at the rocket's last position.
        Assert.Equal(rocket.transform.position, GameObject.Find("RocketEffect(Clone)").transform.position);
        // A positive screen-space z means the burst point lies in front of the camera.
        Assert.True(GameManager.Instance.d3Camera.WorldToScreenPoint(rocket.transform.position).z > 0);
        Assert.True(Stage.Playing(SoundTypeEnum.FangYanHua_Boom));

        // A tap on the look target sends up one more firework.
        Stage.Tap(GameManager.Instance.lookTarget);
        Assert.True(rocket.activeSelf && Stage.Playing(SoundTypeEnum.FangYanHua_Show));
        // The same rocket object comes back, so it was reused and not copied again.
        Assert.Same(rocket, GameObject.Find("Rocket(Clone)"));
        Stage.NoExceptions();
    }

    /// <summary>78 ShanCunYongHuai: each button reveals its part of the poem's scene once, with its sound; reset hides them and frees the buttons; the song button sings the poem.</summary>
    [Fact]
    public void ShanCunYongHuai()
    {
        ShanCunYongHuai_Item village = null, smoke = null;
        Stage.StartLesson<ShanCunYongHuaiPlane>(CoursewareName.ShanCunYongHuai, go =>
        {
            Stage.Inspector(go, "ShowResetButton", true);
            // Shows the sound button, which is pressed last to sing the poem.
            Stage.Inspector(go, "ShowSoundButton", true);
            Stage.Button(go, Left + "Village", typeof(ShanCunYongHuai_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Smoke", typeof(ShanCunYongHuai_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            village = Stage.SceneItem<ShanCunYongHuai_Item>(look, "Scene/Village", ButtonType.Type1Button);
            smoke = Stage.SceneItem<ShanCunYongHuai_Item>(look, "Scene/Smoke", ButtonType.Type2Button);
        });
        ShanCunYongHuaiPlane plane = Stage.Plane<ShanCunYongHuaiPlane>();
        Assert.False(village.gameObject.activeSelf || smoke.gameObject.activeSelf);

        Stage.Click(plane, "Village");
        Assert.True(village.gameObject.activeSelf && !smoke.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.ShanCunYongHuai_Show));
        // Each part button works once; it stays locked after use until reset.
        Assert.False(Stage.Btn(plane, "Village").interactable);
        Stage.Click(plane, "Smoke");
        Assert.True(smoke.gameObject.activeSelf);

        Stage.Click(plane, "ReSetButton");
        Assert.False(village.gameObject.activeSelf || smoke.gameObject.activeSelf);
        Assert.True(Stage.Btn(plane, "Village").interactable && Stage.Btn(plane, "Smoke").interactable);
        Stage.Click(plane, "SoundButton");
        Assert.True(Stage.Playing(SoundTypeEnum.ShanCunYongHuai_Song));
        Stage.NoExceptions();
    }
}
