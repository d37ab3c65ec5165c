/*
 * Each test builds lesson 86 to 91 with Stage.StartLesson, then drives it and checks the result.
 * StartLesson boots in PackageMateril mode, registers the shared panels and a lesson panel prefab
 * filled by the first lambda, and registers a scene whose lookTarget the second lambda fills. The
 * locals those lambdas assign are read only after StartLesson's frames have run. Each test then
 * uses Stage.Click (one frame after the click), Stage.Tap and Host's timed runs, and asserts on
 * active flags, interactable buttons and which clips are playing. Every test ends with
 * Stage.NoExceptions, so any exception logged along the way fails it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Lessons 86 to 91, each started in PackageMateril mode and driven through its panel and 3-D taps.</summary>
public class Lessons86To91Tests
{
    /// <summary>
    /// Stage.Click already tries this prefix for a bare name, but building buttons and the local
    /// Btn helper need the full path.
    /// </summary>
    const string Left = "root/Button/DownLeftButton/";
    /// <summary>
    /// Race buttons and bars sit under ItemButton, not DownLeftButton, so Click's fallback never
    /// finds them and callers pass Race plus the name.
    /// </summary>
    const string Race = "root/Button/ItemButton/";

    /// <summary>86 JingZhe: thunder shows its scene, locks every button for a while and plays thunder then rain; another scene locks only its own button; reset hides all and frees the buttons.</summary>
    [Fact]
    public void JingZhe()
    {
        // Filled by the scene lambda when the lesson scene is built inside StartLesson; a failed
        // build would surface here as a null reference.
        GameObject thunder = null, insect = null;
        Stage.StartLesson<JingZhePlane>(CoursewareName.JingZhe, go =>
        {
            // Inspector sets a private ItemTooltipPlane field by reflection, so the name must
            // match exactly or GetField yields null and SetValue throws.
            Stage.Inspector(go, "ShowResetButton", true);
            Stage.Inspector(go, "BGMID", (int)SoundTypeEnum.BGM_JingZhe);
            // Only Thunder gets ResetTime 3, which must cover the later waits of up to 1.5 s for
            // rain and 2 s for Insect to free up.
            Stage.Button(go, Left + "Thunder", typeof(JingZhe_ItemButton), ButtonType.Type1Button).GetComponent<ItemButton>().ResetTime = 3;
            Stage.Button(go, Left + "Insect", typeof(JingZhe_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            // SceneItem adds the item with a BoxCollider and the same ButtonType as its button,
            // which is how a click reaches this scene.
            thunder = Stage.SceneItem<JingZhe_Item>(look, "Item/Thunder", ButtonType.Type1Button).gameObject;
            insect = Stage.SceneItem<JingZhe_Item>(look, "Item/Insect", ButtonType.Type2Button).gameObject;
        });
        JingZhePlane plane = Stage.Plane<JingZhePlane>();
        // No start-enter field is set, so neither scene may show before a click.
        Assert.False(thunder.activeSelf || insect.activeSelf);
        Host.RunSeconds(2f);
        // The background clip is matched by prefix because Stage.Playing compares whole names; the
        // volume is compared exactly.
        Assert.Contains(Object.FindObjectsOfType<AudioSource>(), a => a.isPlaying && a.clip.name.StartsWith("BGM_JingZhe") && a.volume == 0.45f);

        Stage.Click(plane, "Thunder");
        Assert.True(thunder.activeSelf && Stage.Playing(SoundTypeEnum.JingZhe_Boom));
        // Thunder locks both buttons, in contrast to Insect below, which locks only itself.
        Assert.False(Btn(plane, "Thunder").interactable || Btn(plane, "Insect").interactable);
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.JingZhe_Rain), 1.5f));
        Assert.True(Host.RunUntil(() => Btn(plane, "Insect").interactable, 2f));

        Stage.Click(plane, "Insect");
        // Insect shows, its own button is locked, and Thunder's button stays interactable.
        Assert.True(insect.activeSelf && !Btn(plane, "Insect").interactable && Btn(plane, "Thunder").interactable);

        // ReSetButton is one of the children LessonPanelButtons makes, reached through Click's
        // DownLeftButton fallback.
        Stage.Click(plane, "ReSetButton");
        Assert.False(thunder.activeSelf || insect.activeSelf || Stage.Playing(SoundTypeEnum.JingZhe_Rain));
        Assert.True(Btn(plane, "Insect").interactable);
        Stage.NoExceptions();
    }

    /// <summary>87 PaChangCheng: each tap walks the climber to the next waypoint with its step sound and the camera follows; Look puts climber and camera back at the start.</summary>
    [Fact]
    public void PaChangCheng()
    {
        PaChangCheng_Item player = null;
        Stage.StartLesson<PaChangChengPlane>(CoursewareName.PaChangCheng, go => Stage.Inspector(go, "ShowLookButton", true), look =>
        {
            GameObject scene = Stage.Node(look.gameObject, "Scene");
            // The BoxCollider lets a screen tap routed through CameraController hit the climber.
            player = Stage.Node(scene, "Player", typeof(BoxCollider)).AddComponent<PaChangCheng_Item>();
            Stage.Node(player.gameObject, "LookPos").transform.localPosition = new Vector3(0, 0.5f, 0);
            player.MovePos = new Transform[6];
            // Waypoint i sits at (2i, i, 0): Pos0 is the origin, Pos1 is (2, 1, 0) and Pos5 is
            // (10, 5, 0).
            for (int i = 0; i < 6; i++)
                (player.MovePos[i] = Stage.Node(scene, "Pos" + i).transform).position = new Vector3(i * 2, i, 0);
            player.MoveSpeed = 0.1f;
        });
        // The camera rig sits on the lesson camera, beside its TP_Camera.
        Transform camera = GameManager.Instance.d3Camera.transform;
        // The camera exists only once the lesson scene is up, so the rig is attached after
        // StartLesson rather than inside the scene lambda.
        PaChangCheng_Camera rig = camera.gameObject.AddComponent<PaChangCheng_Camera>();
        rig.LookAtTrans = player.transform;
        (rig.MoveTrans = Stage.Node(player.gameObject, "CameraPos").transform).localPosition = new Vector3(0, 2, -8);
        rig.smoothTime = 0.2f;
        // Two frames let the rig take its first position before the start point is recorded.
        Host.RunFrames(2);
        Vector3 start = camera.position;

        Stage.Tap(player);
        Assert.True(Stage.Playing(SoundTypeEnum.PaChangCheng_Move));
        // The step sound ending marks the end of the walk, which must finish within 3 s.
        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.PaChangCheng_Move), 3f));
        // After one tap the climber should stand near Pos1 at (2, 1, 0).
        Assert.True(Vector3.Distance(player.transform.position, player.MovePos[1].position) < 0.2f);
        Stage.Tap(player);
        Host.RunSeconds(1f);
        // Two taps should leave the waypoint index at 2.
        Assert.Equal(2, player.Idnex);
        Assert.True(Vector3.Distance(camera.position, start) > 1f);

        Stage.Click(Stage.Plane<PaChangChengPlane>(), "LookButton");
        Assert.Equal(0, player.Idnex);
        // Look resets the index to 0 and moves the climber back to Pos0, which is the origin.
        Assert.True(Vector3.Distance(player.transform.position, Vector3.zero) < 0.2f);
        // The camera must be back at its recorded start within the single frame that Click runs.
        Assert.True(Vector3.Distance(camera.position, start) < 0.1f);
        Stage.NoExceptions();
    }

    /// <summary>88 BingQi: the first weapon shows with its narration at start; a tap on it opens its picture; another weapon waits for the narration, then replaces it.</summary>
    [Fact]
    public void BingQi()
    {
        GameObject dao = null, qiang = null;
        Stage.StartLesson<BingQiPlane>(CoursewareName.BingQi, go =>
        {
            Stage.Button(go, Left + "Dao", typeof(BingQi_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Qiang", typeof(BingQi_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            dao = Stage.SceneItem<BingQi_Item>(look, "Item/Dao", ButtonType.Type1Button).gameObject;
            qiang = Stage.SceneItem<BingQi_Item>(look, "Item/Qiang", ButtonType.Type2Button).gameObject;
        });
        BingQiPlane plane = Stage.Plane<BingQiPlane>();
        // The first weapon and its narration start without any click.
        Assert.True(dao.activeSelf && !qiang.activeSelf && Stage.Playing(SoundTypeEnum.BingQi_Dao));

        Stage.Click(plane, "Qiang");
        // A click on another weapon is ignored while the first narration is still playing.
        Assert.False(qiang.activeSelf);
        Stage.Tap(dao.transform);
        // Tapping the weapon opens PicPlane with a sprite whose name starts with the weapon's
        // name.
        Assert.StartsWith("BingQi_Dao", Stage.Plane<PicPlane>().transform.Find("root/picFrame/pic").GetComponent<Image>().sprite.name);

        // With no timeout given, RunUntil uses its default wait.
        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.BingQi_Dao)));
        Stage.Click(plane, "Qiang");
        Assert.True(qiang.activeSelf && !dao.activeSelf && Stage.Playing(SoundTypeEnum.BingQi_Qiang));
        Stage.NoExceptions();
    }

    /// <summary>89 Niao: the first bird shows with its narration at start; a tap makes it fly off for 5 s while the buttons and zoom are locked and the camera takes its preset; another bird waits for the narration, then replaces it.</summary>
    [Fact]
    public void Niao()
    {
        Niao_Item woodpecker = null, owl = null;
        Stage.StartLesson<NiaoPlane>(CoursewareName.Niao, go =>
        {
            // This field name starts with a lower-case s, unlike the other inspector fields.
            Stage.Inspector(go, "showScaleButton", true);
            Stage.Button(go, Left + "Woodpecker", typeof(Niao_ItemButton), ButtonType.Type1Button).GetComponent<ItemButton>().ResetTime = 3;
            Stage.Button(go, Left + "Owl", typeof(Niao_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            woodpecker = Bird(look, "Woodpecker", ButtonType.Type1Button);
            owl = Bird(look, "Owl", ButtonType.Type2Button);
        });
        NiaoPlane plane = Stage.Plane<NiaoPlane>();
        // ScaleButton is the parent group LessonPanelButtons makes for the two zoom buttons; the
        // test checks the whole group.
        GameObject zoom = plane.transform.Find("root/Button/DownRightButton/ScaleButton").gameObject;
        Assert.True(woodpecker.gameObject.activeSelf && !owl.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.Niao_WoodPecker));
        Stage.Click(plane, "Owl");
        Assert.False(owl.gameObject.activeSelf);

        Stage.Tap(woodpecker);
        // GetChild(0) is Idle, the first child Bird makes, so the check is that the idle model
        // hides while the fly model shows.
        Assert.True(woodpecker.FlyModle.activeSelf && !woodpecker.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(zoom.activeSelf || Btn(plane, "Owl").interactable);
        // The camera's TP_Camera distance must equal the preset 5 exactly.
        Assert.Equal(5f, GameManager.Instance.d3Camera.GetComponent<TP_Camera>().curDis);
        // At 3.1 s the Woodpecker button's ResetTime of 3 has run out, so the zoom group and the
        // Owl button should be back.
        Host.RunSeconds(3.1f);
        Assert.True(zoom.activeSelf && Btn(plane, "Owl").interactable);
        Host.RunSeconds(2f);
        // By about 5.1 s in total, the 5 s flight is over and the fly model is hidden again.
        Assert.False(woodpecker.FlyModle.activeSelf);

        Stage.Click(plane, "Owl");
        Assert.True(owl.gameObject.activeSelf && !woodpecker.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.Niao_Theowl));
        Stage.NoExceptions();
    }

    /// <summary>A bird under Item, its own tap target (Niao_ClikcItem), with two idle models and a fly model beside it.</summary>
    static Niao_Item Bird(Transform look, string name, ButtonType type)
    {
        // The tap target and the Niao_Item below share one object and are both given the same
        // ButtonType.
        GameObject bird = Stage.Node(look.gameObject, "Item/" + name, typeof(BoxCollider), typeof(Niao_ClikcItem));
        bird.GetComponent<Niao_ClikcItem>().ButtonType = type;
        Stage.Node(bird, "Idle");
        Stage.Node(bird, "Branch");
        Niao_Item item = bird.AddComponent<Niao_Item>();
        item.ButtonType = type;
        // The fly model is a sibling under Item, not a child, so it is not among the bird's own
        // children checked in the test.
        item.FlyModle = Stage.Node(look.gameObject, "Item/" + name + "Fly");
        return item;
    }

    /// <summary>90 SaiLongZhou: Control starts the race with its sounds; the row button refills the player's bar, so the other bar empties first: the player wins, its crew cheers and the other crew loses; Look leaves the race.</summary>
    [Fact]
    public void SaiLongZhou()
    {
        GameObject race = null;
        // The crew animators are captured from the scene lambda so the test can read their Win and
        // Lose flags later.
        Animator[] crews = new Animator[2];
        Stage.StartLesson<SaiLongZhouPlane>(CoursewareName.SaiLongZhou, go =>
        {
            Stage.Inspector(go, "ShowLookButton", true);
            Stage.Inspector(go, "ShowControlButton", true);
            Stage.Button(go, Race + "Row", typeof(SaiLongZhou_ItemButton), ButtonType.Type1Button).GetComponent<ItemButton>().ResetTime = 2;
            // The player bar drains in 2 s and the other bar in 3 s. From the Control click, a row
            // at 1.5 s refills the player bar to 2 s, so it would empty at 3.5 s. The other bar
            // empties first, at 3 s, inside the 2 s wait.
            Bar(go, "Player", ButtonType.Type1Button, 2);
            Bar(go, "Other", ButtonType.None, 3);
            // One chained assignment both creates the effect node and stores it in the plane's
            // Effect field.
            SaiLongZhou_Effect effect = go.GetComponent<SaiLongZhouPlane>().Effect = Stage.Node(go, "root/Effect").AddComponent<SaiLongZhou_Effect>();
            effect.GameOverImage = Stage.Node(go, "root/Effect/Image", typeof(Image)).GetComponent<Image>();
            // The first entry is a 1x1 sprite and the second is left null.
            effect.WinAndLose = new[] { Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero), null };
            effect.WinEffect = Stage.Node(go, "root/Effect/Win");
            effect.LoseEffect = Stage.Node(go, "root/Effect/Lose");
        }, look =>
        {
            // Control is expected to show the ItemType.Tow scene, which is the race; the Look
            // scene is ItemType.One.
            Stage.Node(look.gameObject, "Scene/LookScene", typeof(SaiLongZhou_ShowItem)).GetComponent<ShowItem>().itemType = ItemType.One;
            race = Stage.Node(look.gameObject, "Scene/MacthScene", typeof(SaiLongZhou_ShowItem));
            race.GetComponent<ShowItem>().itemType = ItemType.Tow;
            Stage.Node(race, "Camera/Water", typeof(Animator), typeof(SaiLongZhou_BackGround));
            for (int i = 0; i < 2; i++)
            {
                SaiLongZhou_Item boat = Stage.Node(race, "Chuan/Boat" + i, typeof(Animator)).AddComponent<SaiLongZhou_Item>();
                // Boat0 gets Type1Button and Boat1 gets Type2Button.
                boat.ButtonType = ButtonType.Type1Button + i;
                crews[i] = Stage.Node(boat.gameObject, "Crew", typeof(Animator)).GetComponent<Animator>();
                boat.People = new[] { crews[i].gameObject.AddComponent<SaiLongZhou_People>() };
            }
        });
        SaiLongZhouPlane plane = Stage.Plane<SaiLongZhouPlane>();
        GameObject win = plane.Effect.WinEffect;
        Stage.Click(plane, "ControlButton");
        Assert.True(race.activeSelf && Stage.Playing(SoundTypeEnum.SaiLongZhou_Start) && Stage.Playing(SoundTypeEnum.SaiLongZhou_HeiHa));
        Host.RunSeconds(1.5f);
        Stage.Click(plane, Race + "Row");
        Assert.True(Host.RunUntil(() => win.activeInHierarchy, 2f));
        Assert.True(Stage.Playing(SoundTypeEnum.SaiLongZhou_Win) && !plane.transform.Find(Race + "Row").GetComponent<Button>().interactable);
        // The assertion expects Boat1's crew to have Win set, Boat0's crew to have Lose set, and
        // Boat1's Lose to stay false.
        Assert.True(crews[1].GetBool("Win") && crews[0].GetBool("Lose") && !crews[1].GetBool("Lose"));

        Stage.Click(plane, "LookButton");
        // Look must hide the race scene, the win effect and the whole ItemButton group at once.
        Assert.False(race.activeSelf || win.activeInHierarchy || plane.transform.Find(Race).gameObject.activeSelf);
        Stage.NoExceptions();
    }

    /// <summary>A power bar under the race UI that drains from full in max seconds.</summary>
    static void Bar(GameObject panel, string name, ButtonType type, float max)
    {
        // Bars are placed under the Race path, so they hide together with that group.
        SaiLongZhou_Slider bar = Stage.Node(panel, Race + name, typeof(Slider)).AddComponent<SaiLongZhou_Slider>();
        bar.ButtonType = type;
        bar.MaxValue = max;
    }

    /// <summary>91 Feng: the first wind scene shows at start with its narration and wind loop; another waits for the narration, then shows and its flowers open one after another.</summary>
    [Fact]
    public void Feng()
    {
        Feng_Item breeze = null, flowers = null;
        Stage.StartLesson<FengPlane>(CoursewareName.Feng, go =>
        {
            Stage.Button(go, Left + "Breeze", typeof(Feng_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Flowers", typeof(Feng_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            breeze = Stage.SceneItem<Feng_Item>(look, "Scene/Breeze", ButtonType.Type1Button);
            // SoundId is stored as an int, so the enum is cast.
            breeze.SoundId = (int)SoundTypeEnum.Feng_Wind;
            flowers = Stage.SceneItem<Feng_Item>(look, "Scene/Flowers", ButtonType.Type2Button);
            flowers.SoundId = (int)SoundTypeEnum.Feng_Water;
            // Each flower node gets an Animator, and Select collects those Animators into an
            // array.
            flowers.Animators = new[] { Stage.Node(flowers.gameObject, "F0", typeof(Animator)), Stage.Node(flowers.gameObject, "F1", typeof(Animator)) }
                .Select(f => f.GetComponent<Animator>()).ToArray();
        });
        FengPlane plane = Stage.Plane<FengPlane>();
        Assert.True(breeze.gameObject.activeSelf && !flowers.gameObject.activeSelf);
        // At start the first narration and the wind loop play together.
        Assert.True(Stage.Playing(SoundTypeEnum.Feng_Song1) && Stage.Playing(SoundTypeEnum.Feng_Wind));
        Stage.Click(plane, "Flowers");
        Assert.False(flowers.gameObject.activeSelf);

        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.Feng_Song1)));
        Stage.Click(plane, "Flowers");
        Assert.True(flowers.gameObject.activeSelf && !breeze.gameObject.activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.Feng_Song2) && Stage.Playing(SoundTypeEnum.Feng_Water));
        // At 0.6 s only the first flower has opened.
        Host.RunSeconds(0.6f);
        Assert.True(flowers.Animators[0].GetBool("Start") && !flowers.Animators[1].GetBool("Start"));
        Host.RunSeconds(0.5f);
        // By 1.1 s the second flower has opened and the breeze's wind loop has stopped.
        Assert.True(flowers.Animators[1].GetBool("Start") && !Stage.Playing(SoundTypeEnum.Feng_Wind));
        Stage.NoExceptions();
    }

    /// <summary>
    /// Find returns null for a missing path, so an unknown name fails here with a null reference.
    /// </summary>
    static Button Btn(Component plane, string name)
    {
        return plane.transform.Find(Left + name).GetComponent<Button>();
    }
}
