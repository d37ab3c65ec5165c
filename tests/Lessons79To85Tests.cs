/*
 * Runs lessons 79 to 85 as xUnit facts in the same build-then-drive pattern, with a few extra
 * tools. Where a lesson keeps its references in non-public fields or in a nested non-public type,
 * the scene callback builds them by reflection through Set. It keeps the scene inactive until
 * those fields are filled. BoLangGu drives input with Host's mouse and axis calls, not taps. Btn,
 * Part and Tint are helpers that find buttons directly, build brocade parts and read their colour.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Lessons 79 to 85, each started in PackageMateril mode and driven through its panel and 3-D taps.</summary>
public class Lessons79To85Tests
{
    /// <summary>
    /// Same lower-left prefix; the Btn helper resolves names under it directly.
    /// </summary>
    const string Left = "root/Button/DownLeftButton/";

    /// <summary>79 HuaSheTianZu: the grass button shows the snake in the grass with its crawling sound; the moult button shows the snake alone, then after 4 s flashes the effect and shows the shed skin and the snake running left.</summary>
    [Fact]
    public void HuaSheTianZu()
    {
        // Filled by name inside the scene callback so the asserts can check each model.
        Dictionary<string, GameObject> models = new Dictionary<string, GameObject>();
        Stage.StartLesson<HuaSheTianZuPlane>(CoursewareName.HuaSheTianZu, go =>
        {
            Stage.Button(go, Left + "Grass", typeof(HuaSheTianZu_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Moult", typeof(HuaSheTianZu_ItemButton), ButtonType.Type3Button);
        }, look =>
        {
            GameObject scene = Stage.Node(look.gameObject, "Scene");
            // While the scene is inactive, the item's Awake does not run until every field has
            // been set and the scene is switched on.
            scene.SetActive(false);
            HuaSheTianZhu_Item player = Stage.Node(scene, "Player", typeof(Animator)).AddComponent<HuaSheTianZhu_Item>();
            // Passing true lets Activator use a non-public constructor of the non-public nested
            // holder type.
            object holder = Activator.CreateInstance(typeof(HuaSheTianZhu_Item).GetNestedType("HuaSheTianZhu_GameObject", BindingFlags.NonPublic), true);
            foreach (string name in new[] { "Snake", "SnakeSkin", "MoveLeftSnake", "WaterModle", "GrassModle" })
                Set(holder, name, models[name] = Stage.Node(scene, name));
            Set(player, "Item", holder);
            scene.SetActive(true);
        });
        HuaSheTianZuPlane plane = Stage.Plane<HuaSheTianZuPlane>();
        Stage.Click(plane, "Grass");
        Assert.True(models["Snake"].activeSelf && models["GrassModle"].activeSelf && !models["WaterModle"].activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.HuaSheTianZu_Move));
        // The grass view is expected to move the camera to a distance of exactly 6.
        Assert.Equal(6f, GameManager.Instance.d3Camera.GetComponent<TP_Camera>().curDis);

        Stage.Click(plane, "Moult");
        Assert.False(models["GrassModle"].activeSelf || models["SnakeSkin"].activeSelf);
        // 4.1 s clears the 4 s delay before the moult effect.
        Host.RunSeconds(4.1f);
        // Exactly one EffectPlane is open for the flash.
        Assert.Single(Stage.Open<EffectPlane>());
        Assert.True(models["SnakeSkin"].activeSelf && models["MoveLeftSnake"].activeSelf && !models["Snake"].activeSelf);
        Assert.False(Stage.Playing(SoundTypeEnum.HuaSheTianZu_Move));
        Stage.NoExceptions();
    }

    /// <summary>80 FuJingQingZui: Control plays the three-line dialogue of Lian Po and Lin Xiangru with their animations; at the end the actors reset and Control can start it again.</summary>
    [Fact]
    public void FuJingQingZui()
    {
        FuJingQingZui_Controller scene = null;
        Stage.StartLesson<FuJingQingZuiPlane>(CoursewareName.FuJingQingZui, go => Stage.Inspector(go, "ShowControlButton", true), look =>
        {
            scene = Stage.Node(look.gameObject, "Scene").AddComponent<FuJingQingZui_Controller>();
            scene.NianPo = Stage.Node(scene.gameObject, "NianPo", typeof(Animator)).AddComponent<FuJingQingZui_Item>();
            // Only NianPo gets a button type; LinXiangRu keeps the default.
            scene.NianPo.ButtonType = ButtonType.Type1Button;
            scene.LinXiangRu = Stage.Node(scene.gameObject, "LinXiangRu", typeof(Animator)).AddComponent<FuJingQingZui_Item>();
        });
        FuJingQingZuiPlane plane = Stage.Plane<FuJingQingZuiPlane>();
        Animator nianPo = scene.NianPo.GetComponent<Animator>(), lin = scene.LinXiangRu.GetComponent<Animator>();
        Stage.Click(plane, "ControlButton");
        Assert.True(Stage.Playing(SoundTypeEnum.FuJingQingZui_Takl1) && nianPo.GetBool("Start") && !lin.GetBool("Start"));
        // Each line gets a window of 1.1, 1.6 or 1.1 s for the next sound or reset.
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.FuJingQingZui_Takl2), 1.1f));
        Assert.True(lin.GetBool("Start") && !nianPo.GetBool("Talk"));
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.FuJingQingZui_Takl3), 1.6f));
        Assert.True(nianPo.GetBool("Talk"));
        Assert.True(Host.RunUntil(() => nianPo.GetBool("Reset") && lin.GetBool("Reset"), 1.1f));

        Stage.Click(plane, "ControlButton");
        Assert.True(Stage.Playing(SoundTypeEnum.FuJingQingZui_Takl1));
        Stage.NoExceptions();
    }

    /// <summary>81 YanHuiChiZhou: an ingredient button adds its grain with narration and frees Control; Control cooks for 3 s under the EffectPlane loop, then shows the porridge in the grain's colour and hides the grain.</summary>
    [Fact]
    public void YanHuiChiZhou()
    {
        YanHuiChiZhou_Item rice = null;
        YanHuiChiZhou_Zhou zhou = null;
        Stage.StartLesson<YanHuiChiZhouPlane>(CoursewareName.YanHuiChiZhou, go =>
        {
            Stage.Inspector(go, "ShowControlButton", true);
            Stage.Button(go, Left + "Rice", typeof(YanHuiChiZhou_ItemButton), ButtonType.Type1Button);
        }, look =>
        {
            rice = Stage.SceneItem<YanHuiChiZhou_Item>(look, "Scene/Rice", ButtonType.Type1Button);
            rice.ItemType = ItemType.One;
            // The test expects the Yellow type to pick textures[1] for the porridge.
            rice.ZouType = YanHuiChiZhou_ItemManager.ZouType.Yellow;
            zhou = Stage.Node(look.gameObject, "Scene/Zhou").AddComponent<YanHuiChiZhou_Zhou>();
            zhou.Renderer = Stage.Node(zhou.gameObject, "Porridge", typeof(MeshRenderer)).GetComponent<MeshRenderer>();
            // Makes five 1×1 textures from a five-element array; only their identity matters.
            zhou.textures = Array.ConvertAll(new int[5], i => new Texture2D(1, 1));
        });
        YanHuiChiZhouPlane plane = Stage.Plane<YanHuiChiZhouPlane>();
        // Control starts locked until an ingredient is added.
        Assert.False(rice.gameObject.activeSelf || Btn(plane, "ControlButton").interactable);
        Stage.Click(plane, "Rice");
        Assert.True(rice.gameObject.activeSelf && Btn(plane, "ControlButton").interactable && !Btn(plane, "Rice").interactable);
        Assert.True(Stage.Playing(SoundTypeEnum.YanHuiChiZhou_Show));
        // Both narration sounds must finish before Control is pressed.
        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.YanHuiChiZhou_Show) && !Stage.Playing(SoundTypeEnum.YanHuiChiZhou_Rice), 3f));

        Stage.Click(plane, "ControlButton");
        Assert.True(Stage.Playing(SoundTypeEnum.YanHuiChiZhou_Make) && !Btn(plane, "Rice").gameObject.activeSelf);
        // The checks at 2.5 s and 3.1 s fall on either side of the 3 s cook time: the effect is
        // open and the porridge hidden at first, then the effect is gone and the porridge shown.
        Host.RunSeconds(2.5f);
        Assert.Single(Stage.Open<EffectPlane>());
        Assert.False(zhou.Renderer.gameObject.activeSelf);
        Host.RunSeconds(0.6f);
        Assert.Empty(Stage.Open<EffectPlane>());
        Assert.True(zhou.Renderer.gameObject.activeSelf && !rice.gameObject.activeSelf);
        Assert.Same(zhou.textures[1], zhou.Renderer.material.mainTexture);
        Stage.NoExceptions();
    }

    /// <summary>82 DoDongYi: Control shows the compass ring; a tap on a direction tints it, shakes the seismograph for 7.5 s (Look is locked meanwhile), and that direction's ball drops into its toad with sound and effect; Look then returns to the model view.</summary>
    [Fact]
    public void DoDongYi()
    {
        DiDongYi_Dir east = null;
        DiDongYi_LongZhu ball = null;
        GameObject clickItem = null, effect = null;
        Transform toad = null;
        Stage.StartLesson<DiDongYiPlane>(CoursewareName.DoDongYi, go =>
        {
            Stage.Inspector(go, "ShowLookButton", true);
            Stage.Inspector(go, "ShowControlButton", true);
        }, look =>
        {
            GameObject root = look.gameObject;
            // ClickIitem is the node name as the lesson looks it up.
            clickItem = Stage.Node(root, "ClickIitem");
            Stage.Node(root, "Scene/DiDongYi").AddComponent<DiDongYi_Item>();
            east = Stage.Node(root, "Scene/DiDongYi/DDY/FangWei/East", typeof(MeshRenderer)).AddComponent<DiDongYi_Dir>();
            // Moves the east direction far from the others so a tap hits only it.
            east.transform.position = new Vector3(10, 0, 0);
            east.ClickColor = Color.red;
            toad = Stage.Node(root, "Scene/DiDongYi/DDY/HM/East/Pos").transform;
            toad.parent.gameObject.AddComponent<DiDongYi_HM>();
            GameObject zhu = Stage.Node(root, "Scene/DiDongYi/DDY/LongZhu/East");
            // Parents sit at the origin, so this is also its local position, which the last
            // assertion expects after the return.
            zhu.transform.position = Vector3.up * 5;
            ball = zhu.AddComponent<DiDongYi_LongZhu>();
            ball.Effect = effect = Stage.Node(root, "Scene/Effect");
        });
        DiDongYiPlane plane = Stage.Plane<DiDongYiPlane>();
        TP_Camera camera = GameManager.Instance.d3Camera.GetComponent<TP_Camera>();
        Stage.Click(plane, "ControlButton");
        // Five frames give the Control press time to show the ring and move the camera to 40.
        Host.RunFrames(5);
        Assert.True(east.gameObject.activeInHierarchy && clickItem.activeSelf && camera.curDis == 40f);

        Stage.Tap(east);
        Assert.Equal(Color.red, east.GetComponent<MeshRenderer>().material.color);
        Assert.False(clickItem.activeSelf);
        Stage.Click(plane, "LookButton");
        // Look is locked while the seismograph shakes, so the distance stays at 40.
        Assert.Equal(40f, camera.curDis);
        // The fall sound is given 8 s to cover the 7.5 s shake.
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.DiDongYi_Fall), 8f));
        // The ball must end within 0.5 units of the toad's Pos.
        Assert.True(Vector3.Distance(toad.position, ball.transform.position) < 0.5f);
        Assert.True(Host.RunUntil(() => effect.activeSelf, 1f));
        Assert.True(Host.RunUntil(() => clickItem.activeSelf, 8f));

        Stage.Click(plane, "LookButton");
        // Look returns the camera to 25, hides the ring and the click item, and puts the ball
        // back.
        Assert.True(camera.curDis == 25f && !east.gameObject.activeInHierarchy && !clickItem.activeSelf);
        Assert.Equal(Vector3.up * 5, ball.transform.localPosition);
        Stage.NoExceptions();
    }

    /// <summary>83 LaoShuJiaNv: a prop button toggles its wedding prop with a sound; the clothes and hat buttons dress the bride, who sits once both are on; reset undresses her and hides the props.</summary>
    [Fact]
    public void LaoShuJiaNv()
    {
        LaoShuJiaNv_ShowItem sedan = null;
        LaoShuJiaNv_Role.RoleData bride = null;
        Stage.StartLesson<LaoShuJiaNvPlane>(CoursewareName.LaoShuJiaNv, go =>
        {
            Stage.Inspector(go, "ShowResetButton", true);
            Stage.Button(go, Left + "Sedan", typeof(LaoShuJiaNv_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Clothes", typeof(LaoShuJiaNv_ItemButton), ButtonType.Type3Button);
            Stage.Button(go, Left + "Hat", typeof(LaoShuJiaNv_ItemButton), ButtonType.Type4Button);
        }, look =>
        {
            GameObject items = Stage.Node(look.gameObject, "Scene/Items");
            sedan = Stage.Node(items, "Sedan").AddComponent<LaoShuJiaNv_ShowItem>();
            sedan.itemType = ItemType.One;
            GameObject role = Stage.Node(items, "Role");
            // The role stays inactive until roleDatas is set, so the component does not start
            // without it.
            role.SetActive(false);
            bride = new LaoShuJiaNv_Role.RoleData
            {
                Role = Stage.Node(role, "Bride", typeof(Animator)),
                RoleHat = Stage.Node(role, "Bride/Hat"),
                RoleCloth = Stage.Node(role, "Bride/Cloth", typeof(MeshRenderer)).GetComponent<MeshRenderer>(),
                RoleClothTextures = new[] { new Texture2D(1, 1), new Texture2D(1, 1) },
            };
            role.AddComponent<LaoShuJiaNv_Role>().roleDatas = new[] { bride };
            role.SetActive(true);
        });
        LaoShuJiaNvPlane plane = Stage.Plane<LaoShuJiaNvPlane>();
        Animator animator = bride.Role.GetComponent<Animator>();
        Assert.False(sedan.gameObject.activeSelf || bride.RoleHat.activeSelf);
        Stage.Click(plane, "Sedan");
        Assert.True(sedan.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.LaoShuJiaNv_Show));

        Stage.Click(plane, "Clothes");
        // Clothes alone do not make her sit; Sit needs the hat as well.
        Assert.True(Stage.Playing(SoundTypeEnum.LaoShuJiaNv_Put) && !animator.GetBool("Sit"));
        Assert.Same(bride.RoleClothTextures[1], bride.RoleCloth.material.mainTexture);
        Stage.Click(plane, "Hat");
        Assert.True(bride.RoleHat.activeSelf && animator.GetBool("Sit"));

        Stage.Click(plane, "ReSetButton");
        Assert.False(sedan.gameObject.activeSelf || bride.RoleHat.activeSelf || animator.GetBool("Sit"));
        Assert.Same(bride.RoleClothTextures[0], bride.RoleCloth.material.mainTexture);
        Stage.NoExceptions();
    }

    /// <summary>84 BoLangGu: over its music, a press and a swipe on ETCInput's Horizontal axis swing the rattle-drum that way; fast swings both ways within 0.3 s loop it; release stops it.</summary>
    [Fact]
    public void BoLangGu()
    {
        BoLangGu_Item drum = null;
        // BGMID is set to the drum music's id as an int.
        Stage.StartLesson<BoLangGuPlane>(CoursewareName.BoLangGu, go => Stage.Inspector(go, "BGMID", (int)SoundTypeEnum.BGM_BoLangGu), look =>
        {
            drum = Stage.Node(look.gameObject, "Scene/BoLangGu", typeof(Animator)).AddComponent<BoLangGu_Item>();
            // A 0.2 s swing time and a Horizontal speed threshold of 0.5.
            drum.time = 0.2f;
            drum.HorizontalSpeed = 0.5f;
        });
        Animator animator = drum.GetComponent<Animator>();
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_BoLangGu), 2f));
        Host.PressMouse(0);
        Host.RunFrames(1);
        Host.SetAxis("Horizontal", 1f);
        Host.RunFrames(1);
        // Pressing and pushing Horizontal to +1 sets both right bools and leaves left off.
        Assert.True(animator.GetBool("IsRight") && animator.GetBool("Right") && !animator.GetBool("IsLeft"));
        Assert.False(animator.GetBool("Loop"));

        Host.RunSeconds(0.2f);
        Host.SetAxis("Horizontal", -1f);
        Host.RunFrames(1);
        // Swinging to −1 within 0.3 s of the right swing turns Loop on.
        Assert.True(animator.GetBool("Loop"));
        Host.RunSeconds(0.3f);
        // Holding one direction for another 0.3 s turns Loop off again.
        Assert.False(animator.GetBool("Loop"));

        Host.ReleaseMouse(0);
        Host.RunFrames(1);
        // Releasing the mouse clears the swing bools.
        Assert.False(animator.GetBool("IsRight"));
        Stage.NoExceptions();
    }

    /// <summary>85 YiFuZhuangJin: over its loop music, a colour button picks red, yellow, blue or green and a tap on a brocade part tints it; reset turns every part white.</summary>
    [Fact]
    public void YiFuZhuangJin()
    {
        YiFuZhuangJin_Item sleeve = null, collar = null;
        Stage.StartLesson<YiFuZhuangJinPlane>(CoursewareName.YiFuZhuangJin, go =>
        {
            Stage.Inspector(go, "ShowResetButton", true);
            Stage.Button(go, Left + "Red", typeof(YiFuZhuangJin_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Blue", typeof(YiFuZhuangJin_ItemButton), ButtonType.Type3Button);
        }, look =>
        {
            sleeve = Part(look, "Sleeve", -1.5f, ButtonType.Type1Button);
            // The parts sit at x −1.5 and 1.5 so each tap hits one part.
            collar = Part(look, "Collar", 1.5f, ButtonType.Type2Button);
        });
        YiFuZhuangJinPlane plane = Stage.Plane<YiFuZhuangJinPlane>();
        Assert.True(Stage.Playing(SoundTypeEnum.YiFuZhuangJin_Sound));
        Stage.Click(plane, "Red");
        Stage.Tap(sleeve);
        Stage.Click(plane, "Blue");
        Stage.Tap(collar);
        Assert.Equal(Color.red, Tint(sleeve));
        Assert.Equal(Color.blue, Tint(collar));

        Stage.Click(plane, "ReSetButton");
        Assert.True(Tint(sleeve) == Color.white && Tint(collar) == Color.white);
        Stage.NoExceptions();
    }

    /// <summary>
    /// Builds one brocade part under the skin's Item node with a SkinnedMeshRenderer and a
    /// BoxCollider, places it at x, and adds an item of the given type.
    /// </summary>
    static YiFuZhuangJin_Item Part(Transform look, string name, float x, ButtonType type)
    {
        GameObject part = Stage.Node(look.gameObject, "ZhuangJin/zhuangjin@Skin/Item/" + name, typeof(SkinnedMeshRenderer), typeof(BoxCollider));
        part.transform.localPosition = Vector3.right * x;
        YiFuZhuangJin_Item item = part.AddComponent<YiFuZhuangJin_Item>();
        item.ButtonType = type;
        return item;
    }

    static Color Tint(Component part)
    {
        // Reads the renderer's material colour, the value the lesson tints.
        return part.GetComponent<SkinnedMeshRenderer>().material.color;
    }

    static void Set(object target, string field, object value)
    {
        // Writes a private instance field by name; a missing field makes GetField return null, and
        // SetValue then throws.
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
    }

    static Button Btn(Component plane, string name)
    {
        // Finds the button directly under the lower-left group without going through Stage.
        return plane.transform.Find(Left + name).GetComponent<Button>();
    }
}
