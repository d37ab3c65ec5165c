/*
 * Drives lessons 47 to 52 end to end. Each test starts a lesson with Stage.StartLesson, builds
 * panel buttons and scene objects in its two callbacks, then clicks, taps scene objects or the
 * screen, runs time with Host and asserts on active objects, playing sounds, animator parameters,
 * button state and the shown picture. Movement tests give their NavMeshAgents high speeds and use
 * RunUntil with time limits instead of fixed waits. Animation and ZhengHePanel build the items and
 * the panel layout that lessons 48 and 52 need, Picture reads back which picture the PicPlane
 * shows, and each test ends with Stage.NoExceptions.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>Lessons 47 to 52, each started in PackageMateril mode and driven through its panel and 3-D taps.</summary>
public class Lessons47To52Tests
{
    /// <summary>47 TianAnMen: a free-camera display with its music; a tap on a building shows its picture, the song button sings.</summary>
    [Fact]
    public void TianAnMen()
    {
        // Given a BoxCollider so a tap on its transform can hit it.
        GameObject gate = null;
        // Turns on the sound and scale buttons that the test clicks.
        Stage.StartLesson<TianAnMenPlane>(CoursewareName.TianAnMen, go => Stage.Inspector(go, ("ShowSoundButton", true), ("showScaleButton", true)),
            look => gate = Stage.Child(look, "ChengLou", 0, 0, 0, typeof(BoxCollider)));
        TianAnMenPlane plane = Stage.Plane<TianAnMenPlane>();
        // The music must start within 2 seconds.
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_TianAnMen), 2f));
        TP_Camera camera = GameManager.Instance.d3Camera.GetComponent<TP_Camera>();
        float distance = camera.curDis;
        Stage.Click(plane, "root/Button/DownRightButton/ScaleButton/ZoomInButton");
        // One zoom-in click shortens the camera distance by exactly 2.
        Assert.Equal(distance - 2, camera.curDis);

        Stage.Tap(gate.transform);
        // The shown picture's sprite name starts with the tapped building's name.
        Assert.StartsWith("ChengLou", Picture());
        Stage.Click(plane, "SoundButton");
        Assert.True(Stage.Playing(SoundTypeEnum.TianAnMen_Song));
        Stage.NoExceptions();
    }

    /// <summary>48 FengChuiCheLun: a tap on a wheeled thing swaps the idle scene for its animation and loop sound, and after ShowTime the idle scene is back; a second tap's animation takes the place of the first.</summary>
    [Fact]
    public void FengChuiCheLun()
    {
        // idle is the scene shown at rest; car and plane are the two animations.
        FengChuiChuLun_Item idle = null, car = null, plane = null;
        FengCHuiCheLun_ClickItem carClick = null, planeClick = null;
        // No panel setup is needed, so the first callback is null.
        Stage.StartLesson<FengChuiCheLunPlane>(CoursewareName.FengChuiCheLun, null, look =>
        {
            idle = Stage.Child(look, "风吹车轮滚滚转/IdleItem").AddComponent<FengChuiChuLun_Item>();
            FengChuiChuLun_Item shows = Stage.Child(look, "风吹车轮滚滚转/Animator").AddComponent<FengChuiChuLun_Item>();
            // Car and Plane are children of the Animator object with ButtonTypes 4 and 5, matching
            // the two click items.
            car = Animation(shows, "Car", ButtonType.Type4Button, idle);
            plane = Animation(shows, "Plane", ButtonType.Type5Button, idle);
            shows.items = new[] { car, plane };
            carClick = Stage.SceneItem<FengCHuiCheLun_ClickItem>(look, "风吹车轮滚滚转/CarClick", ButtonType.Type4Button);
            planeClick = Stage.SceneItem<FengCHuiCheLun_ClickItem>(look, "风吹车轮滚滚转/PlaneClick", ButtonType.Type5Button);
            // PlaneClick sits at x = 2 so a tap aimed at it resolves to it rather than to
            // CarClick.
            planeClick.transform.localPosition = Vector3.right * 2;
        });
        Assert.True(idle.gameObject.activeSelf && !car.gameObject.activeSelf);

        Stage.Tap(carClick);
        Assert.True(car.gameObject.activeSelf && !idle.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.FengChuiCheLun_DriveLaugh));
        Assert.True(Stage.Playing(SoundTypeEnum.FengChuiCheLun_CarRun));
        // 1.1 seconds is past ShowTime 1, so the idle scene is back.
        Host.RunSeconds(1.1f);
        Assert.True(idle.gameObject.activeSelf && !car.gameObject.activeSelf);
        // The loop sound ends within 2 more seconds.
        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.FengChuiCheLun_CarRun), 2f));

        Stage.Tap(planeClick);
        Assert.True(plane.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.FengChuiCheLun_PlaneFly));
        // The car is tapped 0.5 seconds into the plane animation and takes its place.
        Host.RunSeconds(0.5f);
        Stage.Tap(carClick);
        Assert.True(car.gameObject.activeSelf && !plane.gameObject.activeSelf);
        // Now 1.2 seconds after the plane tap, past its ShowTime 1, but only 0.7 after the car
        // tap: the car still shows, so the replaced plane's timer did not bring the idle scene
        // back.
        Host.RunSeconds(0.7f);
        Assert.True(car.gameObject.activeSelf && !idle.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.FengChuiCheLun_CarRun));
        Stage.NoExceptions();
    }

    /// <summary>
    /// Adds an item to the named child of parent, with the given ButtonType, the shared idle item
    /// and ShowTime 1, and returns it.
    /// </summary>
    static FengChuiChuLun_Item Animation(FengChuiChuLun_Item parent, string name, ButtonType type, FengChuiChuLun_Item idle)
    {
        FengChuiChuLun_Item item = Stage.Child(parent.transform, name).AddComponent<FengChuiChuLun_Item>();
        item.ButtonType = type;
        item.IdleItem = idle;
        item.ShowTime = 1;
        return item;
    }

    /// <summary>49 ZuanMuQuHuo: a tool button shows its way of making fire with its narration and locks the buttons; the base catches fire after ShowTime.</summary>
    [Fact]
    public void ZuanMuQuHuo()
    {
        ZuanMuQuHuo_Item fire = null, wood = null, sun = null;
        Stage.StartLesson<ZuanMuQuHuoPlane>(CoursewareName.ZuanMuQuHuo, go =>
        {
            // ResetTime 2 is why Sun is only clicked after 2.1 seconds in total.
            Stage.Button(go, Left + "Wood", typeof(ZuanMuQuHuo_ItemButton), ButtonType.Type1Button).GetComponent<ItemButton>().ResetTime = 2;
            Stage.Button(go, Left + "Sun", typeof(ZuanMuQuHuo_ItemButton), ButtonType.Type2Button).GetComponent<ItemButton>().ResetTime = 2;
        }, look =>
        {
            fire = Stage.SceneItem<ZuanMuQuHuo_Item>(look, "Scene/钻木取火/Base");
            fire.FireEffect = Stage.Child(fire.transform, "Fire");
            wood = Stage.SceneItem<ZuanMuQuHuo_Item>(look, "Scene/钻木取火/Wood", ButtonType.Type1Button);
            sun = Stage.SceneItem<ZuanMuQuHuo_Item>(look, "Scene/钻木取火/Sun", ButtonType.Type2Button);
            // ShowTime 1 for the base and both tools.
            fire.ShowTime = wood.ShowTime = sun.ShowTime = 1;
        });
        ZuanMuQuHuoPlane plane = Stage.Plane<ZuanMuQuHuoPlane>();
        // The tools start hidden.
        Assert.False(wood.gameObject.activeSelf);

        Stage.Click(plane, "Wood");
        Assert.True(wood.gameObject.activeSelf && !sun.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.ZuanMuQuHuo_ByWood));
        Assert.False(Stage.Btn(plane, "Sun").interactable || fire.FireEffect.activeSelf);
        // 1.1 seconds passes ShowTime 1: the wood is hidden and the base fire is on.
        Host.RunSeconds(1.1f);
        Assert.True(fire.FireEffect.activeSelf && !wood.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.ZuanMuQuHuo_FireOn));
        // Another second, 2.1 in total, brings the fire loop and passes ResetTime 2 so Sun can be
        // clicked.
        Host.RunSeconds(1f);
        Assert.True(Stage.Playing(SoundTypeEnum.ZuanMuQuHuo_FireLoop));

        Stage.Click(plane, "Sun");
        // Choosing the sun hides the fire from the wood, and its loop sound stops within 2
        // seconds.
        Assert.True(sun.gameObject.activeSelf && !fire.FireEffect.activeSelf && Stage.Playing(SoundTypeEnum.ZuanMuQuHuo_BySun));
        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.ZuanMuQuHuo_FireLoop), 2f));
        Stage.NoExceptions();
    }

    /// <summary>50 XiaoChaHu: buttons in order brew (PaoCha) and pour (DaoCha, with the pouring effect); the third resets and sings, and the song pours at 9.5 s; a tap on a part names it.</summary>
    [Fact]
    public void XiaoChaHu()
    {
        Animator pot = null;
        XiaoChaHu_Item lid = null;
        Stage.StartLesson<XiaoChaHuPlane>(CoursewareName.XiaoChaHu, go =>
        {
            XiaoChaHuPlane p = go.GetComponent<XiaoChaHuPlane>();
            // One effect image and one sprite for the pouring effect checked after B2.
            p.EffectImage = Stage.Node(go, "root/Effect", typeof(Image)).GetComponent<Image>();
            p.EffectSprite = new Sprite[1];
            for (int i = 1; i <= 3; i++)
                Stage.Button(go, Left + "B" + i, typeof(XiaoChaHu_ItemButton), (ButtonType)i).GetComponent<ItemButton>().ResetTime = 1;
        }, look =>
        {
            // An Animator on the pot lets the test read its PaoCha, DaoCha and Reset parameters.
            pot = Stage.Child(look, "Scene/Item").AddComponent<Animator>();
            Stage.SceneItem<XiaoChaHu_Item>(look, "Scene/Item");
            // The lid carries ButtonType 4 and sits at x = 2, apart from the pot, for the tap
            // check.
            lid = Stage.SceneItem<XiaoChaHu_Item>(look, "Scene/HuGai", ButtonType.Type4Button);
            lid.transform.localPosition = Vector3.right * 2;
        });
        XiaoChaHuPlane plane = Stage.Plane<XiaoChaHuPlane>();
        Image effect = plane.EffectImage;
        // Only B1 is free at the start; the buttons open one after another.
        Assert.True(Stage.Btn(plane, "B1").interactable && !Stage.Btn(plane, "B2").interactable && !Stage.Btn(plane, "B3").interactable);

        Stage.Click(plane, "B1");
        Assert.True(pot.GetBool("PaoCha") && Stage.Playing(SoundTypeEnum.XiaoChaHu_PaoCha));
        Host.RunSeconds(1.1f);
        Assert.True(Stage.Btn(plane, "B2").interactable && !Stage.Btn(plane, "B3").interactable);
        Stage.Click(plane, "B2");
        Assert.True(pot.GetBool("DaoCha") && Stage.Playing(SoundTypeEnum.XiaoChaHu_DaoCha));
        // 1.6 seconds after the pour starts, the effect image is enabled and B3 is free.
        Host.RunSeconds(1.6f);
        Assert.True(effect.enabled && Stage.Btn(plane, "B3").interactable);

        Stage.Click(plane, "B3");
        Assert.True(pot.GetBool("Reset") && Stage.Playing(SoundTypeEnum.XiaoChaHu_Song) && !effect.enabled);
        // Clearing the DaoCha set by B2 means the later check can only pass if the song sets it
        // again.
        pot.ResetTrigger("DaoCha");
        // 9.6 seconds is just past the song's pour at 9.5 seconds.
        Host.RunSeconds(9.6f);
        Assert.True(pot.GetBool("DaoCha"));

        Stage.Tap(lid);
        Assert.True(Stage.Playing(SoundTypeEnum.XiaoChaHu_HuGai));
        Stage.NoExceptions();
    }

    /// <summary>51 SiChouZhiLu: the walk button sends Zhang Qian to the first city with its picture; a tap away goes on to the last city, which frees the road button that draws the route.</summary>
    [Fact]
    public void SiChouZhiLu()
    {
        // walker travels between the cities; road draws the route.
        SiChouZhiLu_Item walker = null, road = null;
        Stage.StartLesson<SiChouZhiLuPlane>(CoursewareName.SiChouZhiLu, go =>
        {
            Stage.Button(go, Left + "Walk", typeof(SiChouZhiLu_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Road", typeof(SiChouZhiLu_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            // Gets an Animator for its Walk parameter and a NavMeshAgent; speed 10 keeps each leg
            // well inside the 3-second limits.
            GameObject zhang = Stage.Child(look, "Scene/ditu/zhangqian_待机", 0, 0, 0, typeof(Animator), typeof(NavMeshAgent));
            zhang.GetComponent<NavMeshAgent>().speed = 10;
            walker = zhang.AddComponent<SiChouZhiLu_Item>();
            walker.ButtonType = ButtonType.Type1Button;
            // Two cities, Jiuquan and then Loulan, the last one.
            walker.Pos = new[] { Stage.Child(look, "Jiuquan", 10).transform, Stage.Child(look, "Loulan", 10, 0, 10).transform };
            road = Stage.Child(look, "Scene/ditu/luxian", 0, 0, 0, typeof(MeshRenderer)).AddComponent<SiChouZhiLu_Item>();
            road.ButtonType = ButtonType.Type2Button;
            // The road's material is read through RoadRender to watch its _End value.
            road.RoadRender = road.GetComponent<MeshRenderer>();
        });
        SiChouZhiLuPlane plane = Stage.Plane<SiChouZhiLuPlane>();
        Assert.True(Stage.Btn(plane, "Walk").interactable && !Stage.Btn(plane, "Road").interactable);

        Stage.Click(plane, "Walk");
        // Walk is true while walking.
        Assert.True(walker.Walk && walker.GetComponent<Animator>().GetBool("Walk") && Stage.Playing(SoundTypeEnum.SiChouZhiLu_Walk));
        Assert.False(Stage.Btn(plane, "Walk").interactable);
        // Arrival at the first city clears Walk within 3 seconds and shows its picture.
        Assert.True(Host.RunUntil(() => !walker.Walk, 3f));
        Assert.StartsWith("jiuquan", Picture());

        Stage.TapScreen(Vector3.zero); // the screen corner, where nothing is hit
        // A tap on empty screen sends the walker on to the next city.
        Assert.True(walker.Walk);
        Assert.True(Host.RunUntil(() => !walker.Walk, 3f));
        // Reaching the last city frees the road button.
        Assert.True(Stage.Btn(plane, "Road").interactable);
        Stage.Click(plane, "Road");
        Assert.True(Stage.Playing(SoundTypeEnum.SiChouZhiLu_DrawRoad));
        // The route is fully drawn once the material's _End reaches 1, with up to 4 seconds
        // allowed.
        Assert.True(Host.RunUntil(() => road.RoadRender.material.GetFloat("_End") > 0.999f, 4f));
        Stage.NoExceptions();
    }

    /// <summary>52 ZhengHeXiaXiYang: a tap on a port sails the ship there; the trade panel fills the grids with the port's goods and their narration; a second tap on the port is refused.</summary>
    [Fact]
    public void ZhengHeXiaXiYang()
    {
        ZhengHeXiaXiYang_Ship ship = null;
        ZhengHeXiaXiYang_Target port = null;
        Stage.StartLesson<ZhengHePlane>(CoursewareName.ZhengHeXiaXiYang, ZhengHePanel, look =>
        {
            // A UI camera with a Canvas is added under the scene root.
            Stage.Child(look, "UICamera", 0, 0, 0, typeof(Camera));
            Stage.Child(look, "UICamera/Canvas", 0, 0, 0, typeof(Canvas));
            GameObject root = Stage.Child(look, "Scene/nanJing/shipRoot", 0, 0, 0, typeof(NavMeshAgent));
            // Speed 20 and a port at x = 3 keep the voyage well within the 3-second limit.
            root.GetComponent<NavMeshAgent>().speed = 20;
            ship = root.AddComponent<ZhengHeXiaXiYang_Ship>();
            port = Stage.SceneItem<ZhengHeXiaXiYang_Target>(look, "Scene/lujing1/ZhanCheng", ButtonType.Type1Button);
            port.transform.localPosition = new Vector3(3, 0, 0);
            port.TargetName = "占城";
            // Two goods icons, whose narrations WuMu and ZhenZhu follow the arrival.
            port.ItemUIPath = new[] { "图标_乌木", "图标_珍珠" };
        });
        // Assert.Single returns the one open ZhengHePlane.
        ZhengHePlane plane = Assert.Single(Stage.Open<ZhengHePlane>());
        // After two frames the first tip shows the port's TargetName.
        Host.RunFrames(2);
        Assert.Equal("占城", plane.transform.Find("Tips").GetChild(0).Find("Name").GetComponent<Text>().text);

        Stage.Tap(port);
        Assert.True(Stage.Playing(SoundTypeEnum.ZhengHe_ZhanCheng) && Stage.Playing(SoundTypeEnum.ZhengHe_ShipMove));
        // CanMove goes false on arrival.
        Assert.True(Host.RunUntil(() => !ship.CanMove, 3f));
        Assert.True(port.Arrive && Vector3.Distance(port.transform.position, ship.transform.position) < 0.5f);
        // The goods narrations come in order, then CanMove returns with the coin sound.
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.ZhengHe_WuMu), 5f));
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.ZhengHe_ZhenZhu), 2f));
        Assert.True(Host.RunUntil(() => ship.CanMove, 3f));
        Assert.True(Stage.Playing(SoundTypeEnum.ZhengHe_Coin));

        // A second tap on a visited port shows this MessageBox text instead of sailing.
        Stage.Tap(port);
        Assert.Equal("此城市已访问，请勿重复点击！！", Stage.Plane<MessageBox>().transform.Find("root/Text").GetComponent<Text>().text);
        Stage.NoExceptions();
    }

    /// <summary>The ZhengHePlane prefab: the tip prefab, the two inventory halves with their city slots, own goods and grids, and the coin effect.</summary>
    static void ZhengHePanel(GameObject go)
    {
        ZhengHePlane p = go.GetComponent<ZhengHePlane>();
        Stage.Node(go, "Tips");
        // Node returns the Name child, so .transform.parent.gameObject hands CreatePrefab the Tip
        // root with its Text child.
        p.TipPrefab = Host.CreatePrefab(() => Stage.Node(new GameObject("Tip", typeof(RectTransform), typeof(ZhengHe_ItemTip), typeof(Animator)), "Name", typeof(Text)).transform.parent.gameObject);
        // Three slots, named 0 to 2, under each of the four inventory groups.
        for (int i = 0; i < 3; i++)
        {
            Stage.Node(go, "Inverntery/Left/Item/CityItem/" + i, typeof(Image), typeof(ZhengHe_CityItem));
            Stage.Node(go, "Inverntery/Left/Item/MyItem/" + i, typeof(ZhengHe_Gird));
            Stage.Node(go, "Inverntery/Right/Item/MyItem/" + i, typeof(Image), typeof(ZhengHe_CityItem));
            Stage.Node(go, "Inverntery/Right/Grid/" + i, typeof(ZhengHe_Gird));
        }
        p.EffectImage = Stage.Node(go, "root/Effect", typeof(Image)).GetComponent<Image>();
        p.EffectSprite = new Sprite[2];
    }

    /// <summary>
    /// Same button path prefix as in the other lesson tests.
    /// </summary>
    const string Left = "root/Button/DownLeftButton/";

    /// <summary>
    /// Sprite name of the image in the open PicPlane, which the tests compare by prefix.
    /// </summary>
    static string Picture()
    {
        return Stage.Plane<PicPlane>().transform.Find("root/picFrame/pic").GetComponent<Image>().sprite.name;
    }
}
