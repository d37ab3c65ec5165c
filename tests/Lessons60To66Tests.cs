/*
 * Drives lessons 60 to 66 through Stage.StartLesson. The first callback sets panel inspector
 * values and item buttons, and the second builds scene nodes and attaches lesson components. An
 * optional third argument, built by Prefabs, supplies the assets a lesson instantiates. Tests then
 * click panel buttons, tap items or tap the floor through TapAt, and advance simulated time to
 * check visibility, positions, animator flags and playing sounds, each ending with
 * Stage.NoExceptions. Ground gives those taps a collider to hit, while Loop and Renderer equip
 * nodes with a playing ambient source or a renderer that has its own material.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Lessons 60 to 66, each started in PackageMateril mode and driven through its panel and 3-D taps.</summary>
public class Lessons60To66Tests
{
    const string Left = "root/Button/DownLeftButton/";

    /// <summary>60 ZengZiShaZhu: the song button makes the characters sing and stops their ambient sound; when the song ends it resumes.</summary>
    [Fact]
    public void ZengZiShaZhu()
    {
        var singers = new ZengZiShaZhu_Item[2];
        // Only the sound button is switched on; this lesson needs no item buttons.
        Stage.StartLesson<ZengZiShaZhuPlane>(CoursewareName.ZengZiShaZhu, go => Stage.Inspector(go, "ShowSoundButton", true), look =>
        {
            for (int i = 0; i < 2; i++)
            {
                // Each singer node gets its Animator, at the origin, before the item is attached
                // at the same path.
                Stage.Child(look, "Item/S" + i, 0, 0, 0, typeof(Animator));
                singers[i] = Stage.SceneItem<ZengZiShaZhu_Item>(look, "Item/S" + i);
                // The singers start with a looping ambient sound already playing, which the song
                // must stop and later restart.
                singers[i].AudioSource = Loop(singers[i].gameObject);
            }
        });
        Stage.Click(Stage.Plane<ZengZiShaZhuPlane>(), "SoundButton");
        Assert.True(Stage.Playing(SoundTypeEnum.ZengZiShaZhu_Song));
        Assert.All(singers, s => Assert.True(s.GetComponent<Animator>().GetBool("Song") && !s.AudioSource.isPlaying));
        // The song must end within 2 s; by then the second singer's loop plays again and no singer
        // still has the Song flag.
        Assert.True(Host.RunUntil(() => singers[1].AudioSource.isPlaying, 2f));
        Assert.All(singers, s => Assert.False(s.GetComponent<Animator>().GetBool("Song")));
        Stage.NoExceptions();
    }

    /// <summary>61 JianChuangHua: a tap places the chosen paper-cut (plum first, then snowflake) with its sound; reset hides them and a tap reuses the pooled one.</summary>
    [Fact]
    public void JianChuangHua()
    {
        Stage.StartLesson<JianChuangHuaPlane>(CoursewareName.JianChuangHua, go =>
        {
            Stage.Inspector(go, "ShowResetButton", true);
            Stage.Button(go, Left + "MeiHua", typeof(JianChuangHua_Itembutton), ButtonType.Type1Button);
            Stage.Button(go, Left + "XueHua", typeof(JianChuangHua_Itembutton), ButtonType.Type2Button);
        }, look =>
        {
            Ground(look);
        }, Prefabs("MeiHua", "XueHua"));
        JianChuangHuaPlane plane = Stage.Plane<JianChuangHuaPlane>();
        // No button is pressed first, so the plum is the default choice; the tap is at y = -0.5,
        // the floor's top, and the cut must land at the tapped x to one decimal place.
        TapAt(new Vector3(3, -0.5f, 0));
        GameObject plum = GameObject.Find("MeiHua(Clone)");
        Assert.Equal(3f, plum.transform.position.x, 1);
        Assert.True(Stage.Playing(SoundTypeEnum.JianChuangHua_Show));
        Stage.Click(plane, "XueHua");
        TapAt(new Vector3(-3, -0.5f, 0));
        GameObject snow = GameObject.Find("XueHua(Clone)");
        Assert.Equal(-3f, snow.transform.position.x, 1);

        // Reset hides the plum; the next tap shows that same object again at the new point.
        Stage.Click(plane, "ReSetButton");
        Assert.False(plum.activeSelf);
        TapAt(new Vector3(1, -0.5f, 0));
        Assert.True(plum.activeSelf);
        Assert.Equal(1f, plum.transform.position.x, 1);
        // Exactly one plum clone must exist, so the tap after the reset reused the pooled object
        // instead of creating another.
        Assert.Single(Array.FindAll(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "MeiHua(Clone)"));
        // A placed paper-cut destroyed outside the pool is passed over by the next reset.
        UnityEngine.Object.Destroy(plum);
        // Unity destroys objects at the end of the frame, so one frame passes before the reset
        // reaches the destroyed plum.
        Host.RunFrames(1);
        Stage.Click(plane, "ReSetButton");
        // The snowflake still gets hidden, which shows the reset carried on past the destroyed
        // entry.
        Assert.False(snow.activeSelf);
        Stage.NoExceptions();
    }

    /// <summary>62 ZhongGuoYing: a seal button dresses the figure; a tap walks it there with the buttons locked, its stamp event leaves an imprint, and it walks back.</summary>
    [Fact]
    public void ZhongGuoYing()
    {
        ZhongGuoYing_Item figure = null;
        Transform parent = null;
        // Three 1×1 textures: Y1 is expected to put the second one on the figure, and the imprint
        // object uses the third.
        var textures = new[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
        Stage.StartLesson<ZhongGuoYingPlane>(CoursewareName.ZhongGuoYing, go =>
        {
            Stage.Button(go, Left + "Y1", typeof(ZhongGuoYing_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Y2", typeof(ZhongGuoYing_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            // Stamps are expected as children of this parent, and the first one is read below.
            parent = Stage.Child(look, "Item/Parent").transform;
            GameObject yz = Stage.Child(look, "Item/YZ");
            // The Model child carries the Animator and the animation-event component that receives
            // CreateItem.
            Stage.Child(yz.transform, "Model", 0, 0, 0, typeof(Animator), typeof(ZhongGuoYing_AnimationEvent));
            figure = yz.AddComponent<ZhongGuoYing_Item>();
            figure.Renderer = Renderer(yz);
            figure.texture2Ds = textures;
            ZhongGuoYing_ShowItem obj = Stage.Child(look, "Item/Obj").AddComponent<ZhongGuoYing_ShowItem>();
            obj.Renderer = Renderer(obj.gameObject);
            obj.Texture2D = new[] { textures[2] };
            Ground(Stage.Child(look, "Item/Scene").transform);
        });
        ZhongGuoYingPlane plane = Stage.Plane<ZhongGuoYingPlane>();
        Stage.Click(plane, "Y1");
        Assert.True(Stage.Playing(SoundTypeEnum.ZhongGuoYing_Change) && figure.Renderer.material.mainTexture == textures[1]);

        // Tapping the floor at x = 2 sends the figure walking there, and the other seal button
        // stays locked while it walks.
        TapAt(new Vector3(2, -0.5f, 0));
        Assert.False(Stage.Btn(plane, "Y2").interactable);
        // Arrival counts once the figure is within 0.02 units, inside 2 s.
        Assert.True(Host.RunUntil(() => Vector3.Distance(figure.transform.position, new Vector3(2, -0.5f, 0)) < 0.02f, 2f));
        figure.GetComponentInChildren<Animator>().gameObject.SendMessage("CreateItem"); // the stamp clip's event
        Transform stamp = parent.GetChild(0);
        Assert.True(stamp.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.ZhongGuoYing_Show));
        Assert.Equal(2f, stamp.position.x, 1);
        Assert.Same(textures[2], stamp.GetComponent<Renderer>().material.mainTexture);
        // Within 6 s the figure has walked back to the origin and the buttons are unlocked.
        Assert.True(Host.RunUntil(() => Stage.Btn(plane, "Y2").interactable, 6f));
        Assert.True(figure.transform.position.magnitude < 0.02f);
        Stage.NoExceptions();
    }

    /// <summary>63 XiaoKeDou: the buttons show one animal group at a time; a tap on an animal plays its animation and, 0.3 s later, its sound.</summary>
    [Fact]
    public void XiaoKeDou()
    {
        var animals = new XiaoKeDou_Item[3];
        Stage.StartLesson<XiaoKeDouPlane>(CoursewareName.XiaoKeDou, go =>
        {
            Stage.Button(go, Left + "Frog", typeof(XiaoKeDou_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Duck", typeof(XiaoKeDou_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            for (int i = 0; i < 3; i++)
            {
                Stage.Child(look, "Scene/A" + i, 0, 0, 0, typeof(Animator));
                // The cast gives animals 0 to 2 the ButtonType values 0 to 2; animal 0 is shown at
                // start, Frog shows animal 1 and Duck shows animal 2.
                animals[i] = Stage.SceneItem<XiaoKeDou_Item>(look, "Scene/A" + i, (ButtonType)i);
                animals[i].AudioSource = animals[i].gameObject.AddComponent<AudioSource>();
                // 44100 mono samples at 44100 Hz make a one-second clip; with playOnAwake off, the
                // source stays silent until the item plays it, which the check right after the tap
                // relies on.
                animals[i].AudioSource.clip = AudioClip.Create("Cry", 44100, 1, 44100, false);
                animals[i].AudioSource.playOnAwake = false;
            }
        });
        XiaoKeDouPlane plane = Stage.Plane<XiaoKeDouPlane>();
        Assert.True(animals[0].gameObject.activeSelf && !animals[1].gameObject.activeSelf);
        Stage.Click(plane, "Frog");
        Assert.True(animals[1].gameObject.activeSelf && !animals[0].gameObject.activeSelf && !animals[2].gameObject.activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.XiaoKeDou_Change));

        Stage.Tap(animals[1]);
        Assert.True(animals[1].GetComponent<Animator>().GetBool("Sound") && !animals[1].AudioSource.isPlaying);
        // After 0.3 s the delayed cry is expected to have started.
        Host.RunSeconds(0.3f);
        Assert.True(animals[1].AudioSource.isPlaying);
        Stage.Click(plane, "Duck");
        Assert.True(animals[2].gameObject.activeSelf && !animals[1].gameObject.activeSelf);
        Stage.NoExceptions();
    }

    /// <summary>64 JiangNan: the fish start swimming one by one; a tap on the water turns the school and it swims there, and on to the next tapped place.</summary>
    [Fact]
    public void JiangNan()
    {
        JiangNan_Item school = null;
        var fish = new Animator[4];
        // Null first callback: this lesson needs no panel setup.
        Stage.StartLesson<JiangNanPlane>(CoursewareName.JiangNan, null, look =>
        {
            Ground(look);
            for (int i = 0; i < 4; i++)
            {
                // The fish sit 0.2 apart along x and get time 0, 1, 2, 3; the first is expected to
                // swim at once and the last by 3 s.
                fish[i] = Stage.Child(look, "Scene/Fish/F" + i, i * 0.2f, 0, 0, typeof(Animator)).GetComponent<Animator>();
                fish[i].gameObject.AddComponent<JiangNan_Fish>().time = i;
            }
            // The school component goes on the fish parent, so moving it carries all four fish.
            school = Stage.Child(look, "Scene/Fish").AddComponent<JiangNan_Item>();
            school.SpeedAdd = 2;
        });
        Assert.True(fish[0].enabled && !fish[3].enabled);
        Host.RunSeconds(3);
        Assert.True(fish[3].enabled);

        // Two taps on the floor, 4 units apart; the school must come within 1 unit of each in
        // turn, with 10 s allowed for each.
        TapAt(new Vector3(4, -0.5f, 0));
        Assert.True(Host.RunUntil(() => Vector3.Distance(school.transform.position, new Vector3(4, -0.5f, 0)) < 1f, 10f));
        TapAt(new Vector3(4, -0.5f, 4));
        Assert.True(Host.RunUntil(() => Vector3.Distance(school.transform.position, new Vector3(4, -0.5f, 4)) < 1f, 10f));
        Stage.NoExceptions();
    }

    /// <summary>65 HuangXiangWenXi: a chore button places and animates its people with talk and the chore's loop; a second chore waits for the talk to end.</summary>
    [Fact]
    public void HuangXiangWenXi()
    {
        HuangXiangWenXi_Item desk = null;
        HuangXiangWenXi_People boy = null, girl = null;
        Stage.StartLesson<HuangXiangWenXiPlane>(CoursewareName.HuangXiangWenXi, go =>
        {
            Stage.Button(go, Left + "Tea", typeof(HuangXiangWenXi_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Wash", typeof(HuangXiangWenXi_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            desk = Stage.SceneItem<HuangXiangWenXi_Item>(look, "Scene/Item/Desk");
            // The boy and the girl get Type1Button and Type3Button; the boy is shown at start and
            // the girl only after Wash.
            boy = Person(look, "Boy", ButtonType.Type1Button);
            girl = Person(look, "Girl", ButtonType.Type3Button);
            girl.WashPos = new Vector3(1, 0, 2);
        });
        HuangXiangWenXiPlane plane = Stage.Plane<HuangXiangWenXiPlane>();
        Assert.True(boy.gameObject.activeSelf && !girl.gameObject.activeSelf);
        Stage.Click(plane, "Tea");
        Assert.True(desk.gameObject.activeSelf && boy.GetComponent<Animator>().GetBool("TeaButton"));
        Assert.True(Stage.Playing(SoundTypeEnum.HuangXiangWenXi_Talk) && Stage.Playing(SoundTypeEnum.HuangXiangWenXi_Tea));
        // This press comes while the talk still plays, so the desk stays and the tea chore is not
        // replaced.
        Stage.Click(plane, "Wash");
        Assert.True(desk.gameObject.activeSelf);

        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.HuangXiangWenXi_Talk), 2f));
        Stage.Click(plane, "Wash");
        Assert.True(!desk.gameObject.activeSelf && !boy.gameObject.activeSelf && girl.gameObject.activeSelf);
        // Wash places the girl exactly at her WashPos.
        Assert.Equal(new Vector3(1, 0, 2), girl.transform.localPosition);
        // The tea loop stops within 2 s and the wash loop is then playing.
        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.HuangXiangWenXi_Tea), 2f));
        Assert.True(Stage.Playing(SoundTypeEnum.HuangXiangWenXi_Wash));
        Stage.NoExceptions();
    }

    /// <summary>66 QingMingJie: the control button toggles the rain and its loop sound; passers-by are spawned at the start, and a pooled one comes back there.</summary>
    [Fact]
    public void QingMingJie()
    {
        QingMingJie_Item rain = null;
        Transform start = null;
        Stage.StartLesson<QingMingJiePlane>(CoursewareName.QingMingJie, go => Stage.Inspector(go, "ShowControlButton", true), look =>
        {
            rain = Stage.SceneItem<QingMingJie_Item>(look, "Scene/Rain");
            // The start point is 5 units along x, and each spawned walker must appear exactly
            // there.
            start = Stage.Child(look, "Scene/Start", 5, 0, 0).transform;
            QingMingJie_Passerby passerby = Stage.Child(look, "Scene/Passerby").AddComponent<QingMingJie_Passerby>();
            passerby.starPos = start;
            // The path names the Walker prefab supplied to StartLesson below; with these timings
            // the test expects a walker within 2 s.
            passerby.prefabsPath = new[] { "Walker" };
            passerby.StartWaitTime = 0.5f;
            passerby.repetTIme = 1;
        }, Prefabs("Walker"));
        QingMingJiePlane plane = Stage.Plane<QingMingJiePlane>();
        Assert.False(rain.gameObject.activeSelf);
        // The control button toggles: the first press shows the rain with its loop, and the second
        // hides it, after which the loop stops within 2 s.
        Stage.Click(plane, "ControlButton");
        Assert.True(rain.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.QingMingJie_Rain));
        Stage.Click(plane, "ControlButton");
        Assert.False(rain.gameObject.activeSelf);
        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.QingMingJie_Rain), 2f));

        Assert.True(Host.RunUntil(() => GameObject.Find("Walker(Clone)") != null, 2f));
        GameObject walker = GameObject.Find("Walker(Clone)");
        Assert.Equal(start.position, walker.transform.position);
        walker.transform.position = Vector3.zero; // where its walk has taken it
        // Once moved off the start, the walker is expected to go inactive within 1 s and then
        // reappear at the start within 2 s, as the same object.
        Assert.True(Host.RunUntil(() => !walker.activeSelf, 1f));
        Assert.True(Host.RunUntil(() => walker.activeSelf, 2f));
        Assert.Equal(start.position, walker.transform.position);
        Stage.NoExceptions();
    }

    /// <summary>
    /// Gives a person node its Animator before attaching the person item with the ButtonType that
    /// shows it.
    /// </summary>
    static HuangXiangWenXi_People Person(Transform look, string name, ButtonType type)
    {
        Stage.Child(look, "Scene/People/" + name, 0, 0, 0, typeof(Animator));
        return Stage.SceneItem<HuangXiangWenXi_People>(look, "Scene/People/" + name, type);
    }

    /// <summary>Prefabs of the lesson's gameobject bundle, as ResourcesManager.CreateGameObject loads them; a walker carries QingMingJie_People.</summary>
    static Dictionary<string, UnityEngine.Object> Prefabs(params string[] names)
    {
        // Keyed by asset name; a name given twice keeps only its last prefab.
        var assets = new Dictionary<string, UnityEngine.Object>();
        foreach (string name in names)
            assets[name] = Host.CreatePrefab(() =>
            {
                GameObject go = new GameObject(name);
                if (name == "Walker")
                    go.AddComponent<Animator>().gameObject.AddComponent<QingMingJie_People>().time = 0.5f;
                return go;
            });
        return assets;
    }

    /// <summary>A wide floor under the lesson whose top is at y = -0.5.</summary>
    static GameObject Ground(Transform look)
    {
        // A unit box collider at local y = -1, scaled 20×1×20, spans -1.5 to -0.5 in y and -10 to
        // 10 in x and z, which puts its top at -0.5.
        GameObject ground = Stage.Child(look, "Ground", 0, -1, 0, typeof(BoxCollider));
        ground.transform.localScale = new Vector3(20, 1, 20);
        return ground;
    }

    static void TapAt(Vector3 world)
    {
        // Projects the world point through the lesson's 3-D camera and taps that screen point, so
        // a point on the floor's top is hit where it lies.
        Stage.TapScreen(GameManager.Instance.d3Camera.WorldToScreenPoint(world));
    }

    static AudioSource Loop(GameObject go)
    {
        // A one-second silent clip, looping and started at once, so the lesson can be seen
        // stopping and restarting it.
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = AudioClip.Create("Ambient", 44100, 1, 44100, false);
        source.loop = true;
        source.Play();
        return source;
    }

    static Renderer Renderer(GameObject go)
    {
        Renderer renderer = go.AddComponent<MeshRenderer>();
        // Each call makes a fresh Standard material, so renderers built here never share one.
        renderer.sharedMaterial = new Material(Shader.Find("Standard"));
        return renderer;
    }
}
