using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Lessons 1–7, each started in PackageMateril mode and driven through its panel buttons and 3-D taps.</summary>
public class Lessons01To07Tests
{
    /// <summary>1 TheChineseDragon: fire breathes with its music; idle frames the dragon anew, shows the tip points and a tapped part's picture.</summary>
    [Fact]
    public void TheChineseDragon()
    {
        DragonController dragon = null;
        GameObject tip = null;
        Transform head = null;
        Stage.StartLesson<TheChineseDragonPlane>(CoursewareName.TheChineseDragon, go =>
        {
            Stage.Button(go, "root/Button/DownLeftButton/B1", typeof(ItemButton_Dragon), ButtonType.Type1Button);
            Stage.Button(go, "root/Button/DownLeftButton/B3", typeof(ItemButton_Dragon), ButtonType.Type3Button);
        }, look =>
        {
            dragon = Stage.SceneItem<DragonController>(look, "Dragon");
            dragon.gameObject.AddComponent<Animator>();
            dragon.fireEffectGo = Stage.Child(dragon.transform, "Fire");
            dragon.cloudTween = Stage.Child(look, "Cloud").AddComponent<TweenPosition>();
            head = Stage.Child(dragon.transform, "Head", 2).transform;
            head.gameObject.AddComponent<BoxCollider>();
            tip = Stage.Child(Stage.Child(look, "Tips").AddComponent<TipPiont>().transform, "Tip");
        });
        TheChineseDragonPlane plane = Stage.Plane<TheChineseDragonPlane>();
        TP_Camera camera = GameManager.Instance.d3Camera.GetComponent<TP_Camera>();

        Stage.Click(plane, "B1");
        Host.RunSeconds(1.5f);
        Assert.True(dragon.GetComponent<Animator>().GetBool("Fire") && dragon.fireEffectGo.activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.BGM_Fire));
        Assert.False(tip.activeSelf);
        Assert.Equal(17f, camera.mouseY);

        Stage.Click(plane, "B3");
        Assert.False(dragon.fireEffectGo.activeSelf);
        Assert.True(tip.activeSelf);
        Assert.Equal(106f, camera.mouseX);
        Stage.Tap(head);
        PicPlane pic = Assert.Single(Stage.Open<PicPlane>());
        Assert.StartsWith("Head", pic.transform.Find("root/picFrame/pic").GetComponent<Image>().sprite.name);
        Stage.NoExceptions();
    }

    /// <summary>2 LaoHuBaiShi: a button swaps in the tiger with the mouse and locks the buttons, the mouse squeaks, then the tiger comes back; a tap makes it play a trick with its sound.</summary>
    [Fact]
    public void LaoHuBaiShi()
    {
        CATControl cat = null;
        Stage.StartLesson<LaoHuBaiShiPlane>(CoursewareName.LaoHuBaiShi, go =>
        {
            foreach (GameObject b in Stage.Buttons(go, typeof(LaoHuBaiShi_ItemButton), 2))
                b.GetComponent<ItemButton>().ResetTime = 4;
        }, look =>
        {
            cat = Stage.Child(look, "Tiger").AddComponent<CATControl>();
            cat.gameObject.AddComponent<BoxCollider>();
            cat.gameObject.AddComponent<Animator>().Play("Idle");
            cat.OriginalCat = Stage.Child(cat.transform, "Cat");
            cat.Mouse = Stage.Child(cat.transform, "Mouse");
            cat.Treen = Stage.Child(cat.transform, "Tree");
            cat.Wall = Stage.Child(cat.transform, "Wall");
        });
        LaoHuBaiShiPlane plane = Stage.Plane<LaoHuBaiShiPlane>();

        Stage.Click(plane, "B1");
        Assert.True(cat.Mouse.activeSelf);
        Assert.False(cat.OriginalCat.activeSelf || Stage.Btn(plane, "B2").interactable);
        Host.RunSeconds(3.05f);
        Assert.True(Stage.Playing(SoundTypeEnum.LH_Mouse));

        Host.RunSeconds(1f);
        Assert.True(cat.OriginalCat.activeSelf && Stage.Btn(plane, "B2").interactable);
        Assert.False(cat.Mouse.activeSelf);
        Stage.Tap(cat);
        Assert.True(Stage.Playing(SoundTypeEnum.TianShi) || Stage.Playing(SoundTypeEnum.NaoYang) || Stage.Playing(SoundTypeEnum.ZhuanQuan));
        Stage.NoExceptions();
    }

    /// <summary>3 BaBaoFan: after a reset only the rice is free; it shows the rice with its narration and frees the other ingredients but not the last step.</summary>
    [Fact]
    public void BaBaoFan()
    {
        BaBaoFan_Item[] items = new BaBaoFan_Item[2];
        Stage.StartLesson<BaBaoFan_ItemPlane>(CoursewareName.BaBaoFan, go =>
        {
            Stage.Inspector(go, "ShowResetButton", true);
            Stage.Buttons(go, typeof(BaBaoFan_ItemButton), 2);
            Stage.Button(go, "root/Button/DownLeftButton/B9", typeof(BaBaoFan_ItemButton), ButtonType.Type9Button);
        }, look =>
        {
            for (int i = 0; i < 2; i++)
                items[i] = Stage.SceneItem<BaBaoFan_Item>(look, "BaBaoFan/" + i, ButtonType.Type1Button + i);
        });
        BaBaoFan_ItemPlane plane = Stage.Plane<BaBaoFan_ItemPlane>();

        Stage.Click(plane, "ReSetButton");
        Assert.False(items[0].gameObject.activeSelf || items[1].gameObject.activeSelf);
        Assert.False(Stage.Btn(plane, "B2").interactable || Stage.Btn(plane, "B9").interactable);
        Stage.Click(plane, "B2");
        Assert.False(items[1].gameObject.activeSelf);

        Stage.Click(plane, "B1");
        Assert.True(items[0].gameObject.activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.Glutinousrice) && Stage.Playing(SoundTypeEnum.BaBaoFan_PutItem));
        Assert.False(Stage.Btn(plane, "B1").interactable || Stage.Btn(plane, "B9").interactable);
        Assert.True(Stage.Btn(plane, "B2").interactable);
        Stage.NoExceptions();
    }

    /// <summary>4 ShenQiDeZhongCaoYao: the boy asks for help; a tapped herb is named by him and flies to his bag, whose icon appears with one get-item sound; a tap on the boy does nothing.</summary>
    [Fact]
    public void ShenQiDeZhongCaoYao()
    {
        SQDZCY_Item herb = null;
        ShenQiDeZhaongCaoYao_Boy boy = null;
        Stage.StartLesson<ShenQiDeZhongCaoYao_ItemPlane>(CoursewareName.ShenQiDeZhongCaoYao, go =>
        {
            Stage.Inspector(go, "StartEnterType", ItemTooltipPlane.FuncyionButton.Reset);
            Stage.Button(go, "root/Bag/H1", typeof(SQDZCY_ItemButton), ButtonType.Type1Button);
            go.GetComponent<ShenQiDeZhongCaoYao_ItemPlane>().WinEffect = Stage.Node(go, "root/Win");
        }, look =>
        {
            herb = Stage.SceneItem<SQDZCY_Item>(look, "Herb", ButtonType.Type1Button);
            herb.transform.position = new Vector3(-2, 0, 0);
            herb.ItemGO = Stage.Child(herb.transform, "Go").AddComponent<SQDZCY_ItemGo>();
            boy = Stage.SceneItem<ShenQiDeZhaongCaoYao_Boy>(look, "Boy");
            boy.transform.position = new Vector3(2, 0, 0);
            boy.gameObject.AddComponent<Animator>();
            Stage.Child(boy.transform, "BagPos", 0, 1);
        });
        GameObject icon = Stage.Plane<ShenQiDeZhongCaoYao_ItemPlane>().transform.Find("root/Bag/H1").gameObject;
        Assert.False(icon.activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.SQDZCY_Help));
        Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.SQDZCY_Help));

        Stage.Tap(herb);
        Assert.True(Stage.Playing(SoundTypeEnum.SQDZCY_Chrysanthemum));
        Assert.True(Host.RunUntil(() => icon.activeSelf));
        Assert.Single(UnityEngine.Object.FindObjectsOfType<AudioSource>(), a => a.isPlaying && a.clip != null && a.clip.name.StartsWith("SQDZCY_GetItem"));

        Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.SQDZCY_Chrysanthemum));
        Stage.Tap(boy);
        Assert.False(Stage.Playing(SoundTypeEnum.SQDZCY_PickItem) || Stage.Playing(SoundTypeEnum.SQDZCY_Help));
        Stage.NoExceptions();
    }

    /// <summary>5 Cao: a tap on the ground grows grass there with its sound; the control button shows the stone (its sound a second later), clears the grass and locks itself.</summary>
    [Fact]
    public void Cao()
    {
        Cao_Item stone = null;
        Stage.StartLesson<Cao_ItemPlane>(CoursewareName.Cao, go => Stage.Inspector(go, "ShowControlButton", true), look =>
        {
            stone = Stage.SceneItem<Cao_Item>(look, "Stone");
            GameObject ground = Stage.Child(look, "Ground", 0, -1);
            ground.transform.localScale = new Vector3(20, 1, 20);
            ground.AddComponent<BoxCollider>();
        }, new System.Collections.Generic.Dictionary<string, UnityEngine.Object> { ["Grass"] = Host.CreatePrefab(() => new GameObject("Grass")) });
        Cao_ItemPlane plane = Stage.Plane<Cao_ItemPlane>();
        Assert.False(stone.gameObject.activeSelf);

        TapAt(new Vector3(3, -0.5f, 0));
        GameObject grass = GameObject.Find("Grass(Clone)");
        Assert.Equal(3f, grass.transform.position.x, 1);
        Assert.True(Stage.Playing(SoundTypeEnum.Cao_Grow));

        Stage.Click(plane, "ControlButton");
        Assert.True(stone.gameObject.activeSelf);
        Assert.False(grass.activeSelf || Stage.Btn(plane, "ControlButton").interactable);
        Host.RunSeconds(1.05f);
        Assert.True(Stage.Playing(SoundTypeEnum.Cao_Stone));
        Stage.NoExceptions();
    }

    /// <summary>6 DengGuanQueLou: a tapped place shows its model, its picture and its narration; a tap on nothing slides the picture out.</summary>
    [Fact]
    public void DengGuanQueLou()
    {
        GameObject place = null;
        DGQL_Item model = null;
        Stage.StartLesson<DGQL_ItemPlane>(CoursewareName.DengGuanQueLou, go => Stage.Inspector(go, "StartEnterType", ItemTooltipPlane.FuncyionButton.Reset), look =>
        {
            place = Stage.Child(look, "Birthplace");
            place.AddComponent<BoxCollider>();
            model = Stage.Child(place.transform, "Model").AddComponent<DGQL_Item>();
            model.ButtonType = ButtonType.Type2Button;
        });
        Assert.False(model.gameObject.activeSelf);

        Stage.Tap(place.transform);
        Assert.True(model.gameObject.activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.DGQL_Birthplace));
        Transform frame = Assert.Single(Stage.Open<PicPlane>()).transform.Find("root/picFrame");
        Assert.StartsWith("Birthplace", frame.Find("pic").GetComponent<Image>().sprite.name);

        Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.DGQL_Birthplace));
        TapAt(new Vector3(0, 20, 0));
        Host.RunSeconds(0.6f);
        Assert.Equal(-1200f, frame.localPosition.x, 1);
        Stage.NoExceptions();
    }

    /// <summary>7 GuiTuSaiPao: the control button starts the race and locks itself; the hare falls asleep, a tap wakes him, and his finish shows the win effect with its sound; after reset he naps where he did.</summary>
    [Fact]
    public void GuiTuSaiPao()
    {
        GTSP_TuZi hare = null;
        Stage.StartLesson<GTSP_ItemPlane>(CoursewareName.GuiTuSaiPao, go =>
        {
            Stage.Inspector(go, ("ShowControlButton", true), ("ShowResetButton", true));
            (go.GetComponent<GTSP_ItemPlane>().WinEffect = Stage.Node(go, "root/Win")).SetActive(false);
        }, look =>
        {
            hare = Racer<GTSP_TuZi>(look, "tu", 10, 0, -5, -4, -3, 1.5f);
            hare.SleepEffect = Stage.Child(hare.transform, "Zzz");
            hare.SleepTime = 0.3f;
            hare.MoveAudio = hare.gameObject.AddComponent<AudioSource>();
            hare.TanQiAudio = hare.gameObject.AddComponent<AudioSource>();
            hare.SleepAudios = hare.gameObject.AddComponent<AudioSource>();
            GTSP_WuGui tortoise = Racer<GTSP_WuGui>(look, "gui", 0.5f, 3, -5, 5);
            tortoise.AudioSource = tortoise.gameObject.AddComponent<AudioSource>();
        });
        GTSP_ItemPlane plane = Stage.Plane<GTSP_ItemPlane>();
        GameObject win = plane.transform.Find("root/Win").gameObject;

        Stage.Click(plane, "ControlButton");
        Assert.False(Stage.Btn(plane, "ControlButton").interactable);
        Assert.True(Host.RunUntil(() => hare.Sleep, 2));
        Assert.True(hare.SleepEffect.activeSelf);
        float napAt = hare.transform.position.x;
        Host.RunFrames(5);
        Assert.True(hare.Sleep);

        Stage.Tap(hare);
        Assert.False(hare.Sleep);
        Assert.True(Host.RunUntil(() => win.activeSelf, 2));
        Assert.True(hare.End && Stage.Playing(SoundTypeEnum.GTSP_Win));

        Stage.Click(plane, "ReSetButton");
        Stage.Click(plane, "ControlButton");
        Assert.True(Host.RunUntil(() => hare.Sleep, 2));
        Assert.Equal(napAt, hare.transform.position.x, 1);
        Stage.NoExceptions();
    }

    /// <summary>A racer at GuiTuSaiPao/name, at x0 on row z, with waypoints at the given x.</summary>
    static T Racer<T>(Transform look, string name, float speed, float z, float x0, params float[] xs) where T : GTSP_Item
    {
        T racer = Stage.SceneItem<T>(look, "GuiTuSaiPao/" + name);
        racer.transform.position = new Vector3(x0, 0, z);
        racer.gameObject.AddComponent<Animator>();
        racer.Speed = speed;
        racer.MovePos = Array.ConvertAll(xs, x => Stage.Child(look, name + x, x, 0, z).transform);
        return racer;
    }

    /// <summary>Taps the screen where a world point shows.</summary>
    static void TapAt(Vector3 point)
    {
        Stage.TapScreen(GameManager.Instance.d3Camera.WorldToScreenPoint(point));
    }
}
