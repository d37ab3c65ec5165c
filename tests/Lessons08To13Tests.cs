using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Lessons 8–13, each started in PackageMateril mode and driven through its panel buttons and 3-D taps.</summary>
public class Lessons08To13Tests
{
    /// <summary>8 HouYiSheRi: an aim button turns the bow; a tap shoots (aim buttons locked), the aimed sun explodes, and with one sun left the mask brings the win scene; reset brings back the suns and the boy's han.</summary>
    [Fact]
    public void HouYiSheRi()
    {
        HYSR_Item[] suns = new HYSR_Item[2];
        HYSR_Gong gong = null;
        GameObject win = null;
        HYSR_Boy boy = null;
        Stage.StartLesson<HYSR_ItemPlane>(CoursewareName.HouYiSheRi, go =>
        {
            Stage.Inspector(go, "ShowResetButton", true);
            Stage.Button(go, "root/Button/LeftButton/Up", typeof(HYSR_ItemButton), ButtonType.Type1Button);
            Stage.Node(go, "root/Mask", typeof(Image));
            go.GetComponent<HYSR_ItemPlane>().MaskSpeed = 0.5f;
        }, look =>
        {
            for (int i = 0; i < 2; i++)
                (suns[i] = Stage.Node(look.gameObject, "Scene/Sun/" + i, typeof(HYSR_Item)).GetComponent<HYSR_Item>()).Idnex = i;
            gong = Stage.SceneItem<HYSR_Gong>(look, "Scene/Camera/Gong");
            gong.gameObject.AddComponent<Animator>();
            gong.transform.parent.gameObject.AddComponent<Camera>().transform.position = new Vector3(1000, 0, 0);
            gong.transform.localPosition = new Vector3(0, 0, 5);
            Stage.Node(look.gameObject, "Boom", typeof(HYSR_ItemBoom));
            Stage.Node(look.gameObject, "Scene/Scene0");
            (win = Stage.Node(look.gameObject, "Scene/Scene1")).SetActive(false);
            boy = Stage.Node(look.gameObject, "Scene/Boy", typeof(Animator), typeof(HYSR_Boy)).GetComponent<HYSR_Boy>();
            boy.han = Stage.Node(boy.gameObject, "han");
        });
        HYSR_ItemPlane plane = Stage.Plane<HYSR_ItemPlane>();
        Button up = plane.transform.Find("root/Button/LeftButton/Up").GetComponent<Button>();
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_HYSRHot)));

        Stage.Click(plane, "root/Button/LeftButton/Up");
        Assert.Equal(4f, gong.transform.localEulerAngles.z, 3);
        // The shot is a tap that the lesson camera sees as a miss, raycast again through the bow's camera.
        Stage.TapScreen(gong.GetComponentInParent<Camera>().WorldToScreenPoint(gong.transform.position));
        Assert.True(gong.GetComponent<Animator>().GetBool("Shot") && Stage.Playing(SoundTypeEnum.HYSR_Pull));
        Assert.False(up.interactable);

        Host.RunSeconds(3f);
        Assert.False(suns[1].gameObject.activeSelf);
        Assert.True(suns[0].gameObject.activeSelf && Stage.Playing(SoundTypeEnum.HYSR_Boom) && up.interactable);
        Assert.True(Host.RunUntil(() => win.activeSelf, 1.5f) && Stage.Playing(SoundTypeEnum.HYSR_HAHA));
        Assert.False(up.gameObject.activeSelf);
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_HYSRWin)));
        Assert.True(Host.RunUntil(() => !boy.han.activeSelf, 2f));

        Stage.Click(plane, "ReSetButton");
        Assert.True(suns[1].gameObject.activeSelf && !win.activeSelf && up.gameObject.activeSelf);
        Assert.True(boy.han.activeSelf);
        Stage.NoExceptions();
    }

    /// <summary>9 LiuChiXiang: a display with its music and a free camera that the zoom buttons move; the song button plays the song and stops it.</summary>
    [Fact]
    public void LiuChiXiang()
    {
        Stage.StartLesson<LCX_ItemPlane>(CoursewareName.LiuChiXiang, go => Stage.Inspector(go, "ShowSoundButton", true), look => { });
        LCX_ItemPlane plane = Stage.Plane<LCX_ItemPlane>();
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_LCX)));

        Stage.Click(plane, "root/Button/DownRightButton/ScaleButton/ZoomInButton");
        Assert.Equal(8f, GameManager.Instance.d3Camera.GetComponent<TP_Camera>().curDis);
        Stage.Click(plane, "SoundButton");
        Host.RunFrames(1);
        Assert.True(Stage.Playing(SoundTypeEnum.LCX_Song));
        Stage.Click(plane, "SoundButton");
        Assert.False(Stage.Playing(SoundTypeEnum.LCX_Song));
        Stage.NoExceptions();
    }

    /// <summary>10 SiMaGuang1: each button shows its scene with the vat's water plane (bucket + moving water, then rain); the look button hides all and lets the vat be swiped.</summary>
    [Fact]
    public void SiMaGuang1()
    {
        SMG1_Item[] items = new SMG1_Item[5];
        HedgehogTeam.EasyTouch.QuickSwipe swipe = null;
        Stage.StartLesson<SMG1_ItemPlane>(CoursewareName.SiMaGuang1, go =>
        {
            Stage.Buttons(go, typeof(SMG1_ItemButton), 2);
            Stage.Inspector(go, "ShowLookButton", true);
        }, look =>
        {
            for (int i = 0; i < 5; i++)
                items[i] = Stage.SceneItem<SMG1_Item>(look, "Scene/" + i, ButtonType.Type1Button + i);
            items[4].gameObject.AddComponent<Animator>();
            swipe = Stage.Node(look.gameObject, "Scene/Vat/Vat").AddComponent<HedgehogTeam.EasyTouch.QuickSwipe>();
        });
        SMG1_ItemPlane plane = Stage.Plane<SMG1_ItemPlane>();
        Assert.All(items, i => Assert.False(i.gameObject.activeSelf));

        Stage.Click(plane, "B1");
        Assert.True(items[0].gameObject.activeSelf && items[4].gameObject.activeSelf);
        Assert.True(items[4].GetComponent<Animator>().GetBool("Move"));
        Stage.Click(plane, "B2");
        Assert.True(items[1].gameObject.activeSelf && items[4].gameObject.activeSelf);
        Assert.False(items[0].gameObject.activeSelf);

        Stage.Click(plane, "LookButton");
        Assert.All(items, i => Assert.False(i.gameObject.activeSelf));
        Assert.True(swipe.enabled);
        Stage.NoExceptions();
    }

    /// <summary>11 NvWaZaoRen: a tap on a body part plays its animation and voice; taps wait until the boy is idle and the voice has ended.</summary>
    [Fact]
    public void NvWaZaoRen()
    {
        Animator animator = null;
        Transform[] parts = new Transform[2];
        Stage.StartLesson<NvWaZaorRen_ItemPlane>(CoursewareName.NvWaZaoRen, null, look =>
        {
            NWZR_Boy boy = Stage.SceneItem<NWZR_Boy>(look, "Hit");
            boy.transform.localPosition = new Vector3(0, 0, 3);
            animator = boy.gameObject.AddComponent<Animator>();
            animator.Play("Idle");
            parts[0] = Stage.Node(boy.gameObject, "Tou", typeof(BoxCollider)).transform;
            parts[1] = Stage.Node(boy.gameObject, "BoZi", typeof(BoxCollider)).transform;
            parts[0].localPosition = new Vector3(-2, 0, 0);
            parts[1].localPosition = new Vector3(2, 0, 0);
        });

        Stage.Tap(parts[0]);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Tou") && Stage.Playing(SoundTypeEnum.NWZR_Tou));
        Stage.Tap(parts[1]);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Tou"));

        animator.Play("Idle"); // the clip ends: the controller goes back to Idle
        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.NWZR_Tou)));
        Stage.Tap(parts[1]);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("BoZi") && Stage.Playing(SoundTypeEnum.NWZR_BoZi));
        Stage.NoExceptions();
    }

    /// <summary>12 PanGu: control locks the camera and shows the touch points, a tapped point opens its picture; look frees the camera and hides the points.</summary>
    [Fact]
    public void PanGu()
    {
        PanGu_ShowItem points = null;
        Transform head = null;
        Stage.StartLesson<PanGu_ItemPlane>(CoursewareName.PanGu, go =>
        {
            Stage.Inspector(go, "ShowControlButton", true);
            Stage.Inspector(go, "ShowLookButton", true);
        }, look =>
        {
            points = Stage.Node(look.gameObject, "Scene/touchPos/pos").AddComponent<PanGu_ShowItem>();
            head = Stage.Node(points.gameObject, "Head", typeof(BoxCollider)).transform;
        });
        PanGu_ItemPlane plane = Stage.Plane<PanGu_ItemPlane>();
        TP_Camera camera = GameManager.Instance.d3Camera.GetComponent<TP_Camera>();

        Stage.Click(plane, "LookButton");
        Assert.False(points.gameObject.activeSelf);
        Scroll(-1);
        Assert.Equal(6f, camera.curDis);

        Stage.Click(plane, "ControlButton");
        Assert.True(points.gameObject.activeSelf);
        Assert.True(Stage.Open<EffectPlane>()[0].transform.Find("root/Strong").gameObject.activeSelf);
        Assert.Equal(3.5f, camera.curDis);
        Scroll(-1);
        Assert.Equal(3.5f, camera.curDis);
        Stage.Tap(head);
        PicPlane pic = Assert.Single(Stage.Open<PicPlane>());
        Assert.StartsWith("PG_Head", pic.transform.Find("root/picFrame/pic").GetComponent<Image>().sprite.name);
        Stage.NoExceptions();
    }

    /// <summary>13 JinFuTouYinFuTou: the axe buttons stay locked until a tap makes the boy cry and ask for help; gold makes him refuse and locks all buttons for 5 s; his own iron axe makes him glad.</summary>
    [Fact]
    public void JinFuTouYinFuTou()
    {
        JinFuTouYinFuTou_Item boy = null;
        JinFuTou_FuTou axe = null;
        Stage.StartLesson<JinFuTouYinFuTouPlane>(CoursewareName.JinFuTouYinFuTou, go =>
        {
            foreach (GameObject b in Stage.Buttons(go, typeof(JinFuTou_ItemButton), 3))
                b.GetComponent<Button>().interactable = false;
        }, look =>
        {
            boy = Stage.SceneItem<JinFuTouYinFuTou_Item>(look, "Scene/Boy");
            boy.gameObject.AddComponent<Animator>();
            boy.TieFuTou = Stage.Node(boy.gameObject, "Tie");
            axe = Stage.SceneItem<JinFuTou_FuTou>(look, "Scene/FuTou");
            axe.gameObject.AddComponent<Animator>();
            axe.transform.position = new Vector3(3, 0, 0);
        });
        JinFuTouYinFuTouPlane plane = Stage.Plane<JinFuTouYinFuTouPlane>();
        Stage.Click(plane, "B1");
        Assert.False(axe.GetComponent<Animator>().GetBool("Jin"));

        Stage.Tap(boy);
        Assert.True(Stage.Playing(SoundTypeEnum.JinFuTou_Cry));
        Host.RunSeconds(2.1f);
        Assert.True(Stage.Playing(SoundTypeEnum.JinFuTou_Help));
        Host.RunSeconds(3f);
        Assert.True(Stage.Btn(plane, "B1").interactable);

        Stage.Click(plane, "B1");
        Assert.True(axe.GetComponent<Animator>().GetBool("Jin") && boy.GetComponent<Animator>().GetBool("Talk"));
        Assert.False(Stage.Btn(plane, "B3").interactable || boy.TieFuTou.activeSelf);
        Host.RunSeconds(1.1f);
        Assert.True(Stage.Playing(SoundTypeEnum.JinFuTou_IsNotMy));
        Host.RunSeconds(4f);
        Stage.Click(plane, "B3");
        Assert.True(boy.TieFuTou.activeSelf && Stage.Playing(SoundTypeEnum.JinFuTou_IsMy));
        Stage.NoExceptions();
    }

    static void Scroll(float y)
    {
        Host.SetScroll(new Vector2(0, y));
        Host.RunFrames(1);
    }
}
