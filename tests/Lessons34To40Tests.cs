using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Lessons 34–40, each started in PackageMateril mode and driven through its panel buttons and 3-D taps.</summary>
public class Lessons34To40Tests
{
    /// <summary>34 GuoNianLa: a button brings out its figure with its sounds and the running Nian, locking the buttons; then the first figure comes back and talks when tapped.</summary>
    [Fact]
    public void GuoNianLa()
    {
        GuonianLa_Man[] men = new GuonianLa_Man[2];
        Stage.StartLesson<GuoNianLaPlane>(CoursewareName.GuoNianLa, go =>
        {
            Stage.Buttons(go, typeof(GuoNianLa_ItemButton), 2);
            go.GetComponent<GuoNianLaPlane>().ButtonTime = 2;
        }, look =>
        {
            for (int i = 0; i < 2; i++)
            {
                men[i] = Stage.SceneItem<GuonianLa_Man>(look, "Scene/man/" + i, ButtonType.Type1Button + i);
                men[i].Renderer = men[i].gameObject.AddComponent<MeshRenderer>();
                men[i].Cloth = new[] { new Texture2D(2, 2), new Texture2D(2, 2) };
            }
            Stage.SceneItem<GuoNianLa_NianShou>(look, "Scene/nianshou_待机").gameObject.AddComponent<Animator>();
        });
        GuoNianLaPlane plane = Stage.Plane<GuoNianLaPlane>();
        Assert.True(men[0].gameObject.activeSelf);
        Assert.False(men[1].gameObject.activeSelf);

        Stage.Click(plane, "B2");
        Host.RunFrames(1);
        Assert.True(men[1].gameObject.activeSelf);
        Assert.False(men[0].gameObject.activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.GuoNianLa_Hei) && Stage.Playing(SoundTypeEnum.GuoNianLa_NianShou));
        Assert.False(Stage.Btn(plane, "B1").interactable);

        Host.RunSeconds(2.1f);
        Assert.True(Stage.Btn(plane, "B1").interactable);
        Assert.True(men[0].gameObject.activeSelf);
        Assert.False(men[1].gameObject.activeSelf);
        Stage.Tap(men[0]);
        Assert.True(Stage.Playing(SoundTypeEnum.GuoNianLa_Talk));
        Stage.NoExceptions();
    }

    /// <summary>35 HouZiXueYang: a tap on the monkey plays a trick and locks taps; the song button turns the music off and makes the monkey dance; a second click stops both and the music returns.</summary>
    [Fact]
    public void HouZiXueYang()
    {
        HouZiXueYang_Item monkey = null;
        Stage.StartLesson<HouZiXueYangPlane>(CoursewareName.HouZiXueYang, go => Stage.Inspector(go, "ShowSoundButton", true), look =>
        {
            monkey = Stage.SceneItem<HouZiXueYang_Item>(look, "Scene/猴子_stand");
            monkey.gameObject.AddComponent<Animator>();
        });
        HouZiXueYangPlane plane = Stage.Plane<HouZiXueYangPlane>();
        BoxCollider collider = monkey.GetComponent<BoxCollider>();

        Stage.Tap(monkey);
        Assert.False(collider.enabled);
        Assert.True(Stage.Playing(SoundTypeEnum.HouZiXueYang_DDT) || Stage.Playing(SoundTypeEnum.HuoZiXueYang_LLS)
            || Stage.Playing(SoundTypeEnum.HouZiXueYang_PPS) || Stage.Playing(SoundTypeEnum.HouZiXueYang_DGG));
        Host.RunSeconds(2.6f);
        Assert.True(collider.enabled);

        Stage.Click(plane, "SoundButton");
        Host.RunFrames(1);
        Assert.True(Stage.Plane<MainPlane>().BGMStop);
        Assert.True(Stage.Playing(SoundTypeEnum.HouZiXueYang_Song));
        Assert.False(collider.enabled);
        Stage.Click(plane, "SoundButton");
        Assert.False(Stage.Playing(SoundTypeEnum.HouZiXueYang_Song));
        Assert.True(collider.enabled);
        Host.RunSeconds(1);
        Assert.True(Stage.Playing(SoundTypeEnum.BGM_HouZiXueYang));
        Stage.NoExceptions();
    }

    /// <summary>36 HuaMuLan: a button shows its scene's figures (Type2 shouts) and locks the buttons; after `time` the start figures return.</summary>
    [Fact]
    public void HuaMuLan()
    {
        HuaMuLan_Item[] items = new HuaMuLan_Item[3];
        Stage.StartLesson<HuaLuManPlane>(CoursewareName.HuaMuLan, go =>
        {
            Stage.Buttons(go, typeof(HuaMuLan_ItemButton), 2);
            go.GetComponent<HuaLuManPlane>().time = 1;
        }, look =>
        {
            for (int i = 0; i < 3; i++)
                items[i] = Stage.SceneItem<HuaMuLan_Item>(look, "Scene/" + i, ButtonType.None + i);
        });
        HuaLuManPlane plane = Stage.Plane<HuaLuManPlane>();
        Assert.Equal(new[] { true, false, false }, Array.ConvertAll(items, i => i.gameObject.activeSelf));

        Stage.Click(plane, "B2");
        Assert.Equal(new[] { false, false, true }, Array.ConvertAll(items, i => i.gameObject.activeSelf));
        Assert.True(Stage.Playing(SoundTypeEnum.HuaMuLan_Hei));
        Assert.False(Stage.Btn(plane, "B1").interactable);

        Host.RunSeconds(1.1f);
        Assert.Equal(new[] { true, false, false }, Array.ConvertAll(items, i => i.gameObject.activeSelf));
        Assert.True(Stage.Btn(plane, "B1").interactable);
        Stage.Click(plane, "B1");
        Assert.True(items[1].gameObject.activeSelf);
        Stage.NoExceptions();
    }

    /// <summary>37 JingYeSi: the lamp button switches the lamp's two lights on in turn with a click sound, and off again.</summary>
    [Fact]
    public void JingYeSi()
    {
        GameObject[] lights = null;
        Stage.StartLesson<JingYeSiPlane>(CoursewareName.JingYeSi, go => Stage.Buttons(go, typeof(JingYeSi_ItemButton), 1), look =>
        {
            JingYeSi_Item lamp = Stage.SceneItem<JingYeSi_Item>(look, "Scene/Light");
            lights = lamp.lights = new[] { new GameObject("l0"), new GameObject("l1") };
            Array.ForEach(lights, l => l.SetActive(false));
        });
        JingYeSiPlane plane = Stage.Plane<JingYeSiPlane>();

        Stage.Click(plane, "B1");
        Assert.True(Stage.Playing(SoundTypeEnum.JingYeSi_Light));
        Host.RunSeconds(0.7f);
        Assert.True(lights[0].activeSelf && lights[1].activeSelf);
        Stage.Click(plane, "B1");
        Assert.False(lights[0].activeSelf || lights[1].activeSelf);
        Stage.NoExceptions();
    }

    /// <summary>38 kongRongRangLi: a tap on the boy makes him talk and locks the buttons; the "yes" button then gives his answer and keeps only itself free.</summary>
    [Fact]
    public void KongRongRangLi()
    {
        KongRongRangLi_Item boy = null;
        Stage.StartLesson<KongRongRangLiPlane>(CoursewareName.kongRongRangLi, go =>
        {
            foreach (GameObject b in Stage.Buttons(go, typeof(KongRongRangLi_ItemButton), 3))
                b.GetComponent<ItemButton>().ResetTime = 2;
            go.GetComponent<KongRongRangLiPlane>().Time = 1;
        }, look =>
        {
            boy = Stage.SceneItem<KongRongRangLi_Item>(look, "Scene/krrl_boy_待机");
            boy.gameObject.AddComponent<Animator>();
        });
        KongRongRangLiPlane plane = Stage.Plane<KongRongRangLiPlane>();

        Stage.Tap(boy);
        Assert.True(Stage.Playing(SoundTypeEnum.KongRongRangLi_Talk));
        Assert.False(Stage.Btn(plane, "B3").interactable);

        Host.RunSeconds(1.1f);
        Stage.Click(plane, "B3");
        Assert.True(Stage.Playing(SoundTypeEnum.KongRongRangLi_Yes));
        Assert.True(Stage.Btn(plane, "B3").interactable);
        Assert.False(Stage.Btn(plane, "B1").interactable);
        Stage.NoExceptions();
    }

    /// <summary>39 SanGeHeShang: a button shows its monks' scene with narration and locks buttons and reset for ResetTime; reset brings back the start scene.</summary>
    [Fact]
    public void SanGeHeShang()
    {
        SanGeHeShang_Item[] items = new SanGeHeShang_Item[3];
        Stage.StartLesson<SanGeHeShangPlane>(CoursewareName.SanGeHeShang, go =>
        {
            Stage.Inspector(go, "ShowResetButton", true);
            Stage.Inspector(go, "StartEnterType", ItemTooltipPlane.FuncyionButton.Reset);
            foreach (GameObject b in Stage.Buttons(go, typeof(SanGeHeShang_ItemButton), 2))
                b.GetComponent<ItemButton>().ResetTime = 1;
        }, look =>
        {
            for (int i = 0; i < 3; i++)
                items[i] = Stage.SceneItem<SanGeHeShang_Item>(look, "Scene/" + i, ButtonType.None + i);
        });
        SanGeHeShangPlane plane = Stage.Plane<SanGeHeShangPlane>();
        Assert.Equal(new[] { true, false, false }, Array.ConvertAll(items, i => i.gameObject.activeSelf));
        Assert.False(Stage.Btn(plane, "ReSetButton").interactable);

        Stage.Click(plane, "B2");
        Assert.Equal(new[] { false, false, true }, Array.ConvertAll(items, i => i.gameObject.activeSelf));
        Assert.True(Stage.Playing(SoundTypeEnum.SanGeHeShang_1));
        Assert.False(Stage.Btn(plane, "B1").interactable || Stage.Btn(plane, "ReSetButton").interactable);

        Host.RunSeconds(1.1f);
        Assert.True(Stage.Btn(plane, "B1").interactable && Stage.Btn(plane, "ReSetButton").interactable);
        Stage.Click(plane, "ReSetButton");
        Assert.Equal(new[] { true, false, false }, Array.ConvertAll(items, i => i.gameObject.activeSelf));
        Assert.False(Stage.Btn(plane, "ReSetButton").interactable);
        Stage.NoExceptions();
    }

    /// <summary>40 YanErDaoLing: the control button sends the thief for the bell (Atk) and locks itself for `time`; a tap rings the bell and blocks taps for the bell's time.</summary>
    [Fact]
    public void YanErDaoLing()
    {
        YanErDaoLing_Item bell = null;
        Stage.StartLesson<YanErDaoLingPlane>(CoursewareName.YanErDaoLing, go =>
        {
            Stage.Inspector(go, "ShowControlButton", true);
            go.GetComponent<YanErDaoLingPlane>().time = 1;
        }, look =>
        {
            bell = Stage.SceneItem<YanErDaoLing_Item>(look, "Scene/zhong");
            bell.gameObject.AddComponent<Animator>();
            bell.BoxCollider = bell.GetComponent<BoxCollider>();
            bell.time = 1;
        });
        YanErDaoLingPlane plane = Stage.Plane<YanErDaoLingPlane>();

        Stage.Click(plane, "ControlButton");
        Assert.True(bell.GetComponent<Animator>().GetBool("Atk"));
        Assert.False(Stage.Btn(plane, "ControlButton").interactable);
        Stage.Tap(bell);
        Assert.True(Stage.Playing(SoundTypeEnum.YanErDaoLing_ZhongChu));
        Assert.False(bell.BoxCollider.enabled);

        Host.RunSeconds(1.1f);
        Assert.True(bell.BoxCollider.enabled && Stage.Btn(plane, "ControlButton").interactable);
        Stage.NoExceptions();
    }
}
