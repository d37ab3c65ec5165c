/*
 * Drives lessons 21–26 end to end. Each test starts a lesson through Stage.StartLesson with one
 * callback that configures the panel and one that builds scene items, then clicks panel buttons,
 * taps items and advances simulated time with Host before asserting on active objects, animator
 * flags, playing sounds and the camera. The three helpers at the bottom share the TP_Camera on
 * GameManager's d3Camera. Wheel measures how far one scroll notch moves curDis, and Drag simulates
 * a mouse drag so that mouseX shows whether the camera may turn.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Lessons 21–26, each started in PackageMateril mode and driven through its panel buttons, 3-D taps and the camera input.</summary>
public class Lessons21To26Tests
{
    /// <summary>21 ZhongGuoHong: a display that plays its own music and keeps the camera locked.</summary>
    [Fact]
    public void ZhongGuoHong()
    {
        // Both callbacks are null, so the lesson runs with only the panel and scene it builds
        // itself.
        Stage.StartLesson<ZhongGuoHongPlane>(CoursewareName.ZhongGuoHong, null, null);
        Host.RunSeconds(1.5f);
        Assert.True(Stage.Playing(SoundTypeEnum.BGM_ZhongGuoHong));
        // A Wheel result of 0 means a scroll notch left curDis unchanged, which is how a locked
        // camera shows here; the free camera in JingJuLianPu returns 1.
        Assert.Equal(0f, Wheel());
        Drag();
        // mouseX stays 0 after the drag only if the camera ignored the input.
        Assert.Equal(0f, Camera().mouseX);
        Stage.NoExceptions();
    }

    /// <summary>22 BaiNiaoChaoFeng: Look shows the birds, Control the phoenix and the fire place with its sound, Reset the bonfire; each sets the camera preset.</summary>
    [Fact]
    public void BaiNiaoChaoFeng()
    {
        // These are filled in by the scene callback so that the assertions can reach them after
        // setup.
        BaiNiaoChaoFeng_Item birds = null, phoenix = null, fire = null;
        Stage.StartLesson<BaiNiaoChaoFengPlane>(CoursewareName.BaiNiaoChaoFeng, go =>
        {
            // Switches on the three inspector flags so that the panel builds the Look, Control and
            // Reset buttons clicked below.
            foreach (string show in new[] { "ShowLookButton", "ShowControlButton", "ShowResetButton" })
                Stage.Inspector(go, show, true);
        }, look =>
        {
            // Each item is registered with a different ButtonType, Type1 to Type3; the expected
            // bool arrays below follow the same birds, phoenix, fire order.
            birds = Stage.SceneItem<BaiNiaoChaoFeng_Item>(look, "Scene/Birds", ButtonType.Type1Button);
            phoenix = Stage.SceneItem<BaiNiaoChaoFeng_Item>(look, "Scene/Phoenix", ButtonType.Type2Button);
            fire = Stage.SceneItem<BaiNiaoChaoFeng_Item>(look, "Scene/Fire", ButtonType.Type3Button);
            // Dahuo is created as a child of fire so that the Control and Reset steps have an
            // object whose active state can be checked.
            fire.Dahuo = new GameObject("Dahuo");
            fire.Dahuo.transform.SetParent(fire.transform);
            fire.AudioSource = fire.gameObject.AddComponent<AudioSource>();
            // A mono clip of 1000 samples at 1000 Hz lasts one second, which gives the AudioSource
            // something to play so that isPlaying can become true.
            fire.AudioSource.clip = AudioClip.Create("Fire", 1000, 1, 1000, false);
            // Fire starts inactive, so its later active state comes from the button clicks alone.
            fire.gameObject.SetActive(false);
        });
        BaiNiaoChaoFengPlane plane = Stage.Plane<BaiNiaoChaoFengPlane>();

        Stage.Click(plane, "LookButton");
        Assert.Equal(new[] { true, false, false }, Array.ConvertAll(new[] { birds, phoenix, fire }, i => i.gameObject.activeSelf));
        // Look preset: curDis is 3, and a wheel notch then moves it by 1.
        Assert.Equal(3f, Camera().curDis);
        Assert.Equal(1f, Wheel());

        Stage.Click(plane, "ControlButton");
        Assert.Equal(new[] { false, true, true }, Array.ConvertAll(new[] { birds, phoenix, fire }, i => i.gameObject.activeSelf));
        Assert.False(fire.Dahuo.activeSelf);
        Assert.True(fire.AudioSource.isPlaying);
        // After Control, the wheel no longer changes the distance.
        Assert.Equal(0f, Wheel());

        Stage.Click(plane, "ReSetButton");
        Assert.Equal(new[] { false, false, true }, Array.ConvertAll(new[] { birds, phoenix, fire }, i => i.gameObject.activeSelf));
        Assert.True(fire.Dahuo.activeSelf);
        Stage.NoExceptions();
    }

    /// <summary>23 HuoBaJie: a tapped stop sounds the horn, brings the bus and its talking person with a picture; Reset stops that bus, and another stop can be tapped.</summary>
    [Fact]
    public void HuoBaJie()
    {
        HuoBaJie_Item[] stops = new HuoBaJie_Item[2];
        Stage.StartLesson<HuoBaJiePlane>(CoursewareName.HuoBaJie, go => Stage.Inspector(go, "ShowResetButton", true), look =>
        {
            for (int i = 0; i < 2; i++)
            {
                HuoBaJie_Item stop = stops[i] = Stage.SceneItem<HuoBaJie_Item>(look, "Scene/Stop" + i, ButtonType.Type1Button + i);
                // Places stop 0 at x = -1.5 and stop 1 at x = 1.5, so a tap on one does not hit
                // the other.
                stop.transform.position = new Vector3(i * 3 - 1.5f, 0, 0);
                stop.People = new GameObject("People" + i);
                stop.BusAnimator = new GameObject("Bus" + i).AddComponent<Animator>();
                stop.BusAnimationName = "Come";
                stop.BusBackAnimationName = "Back";
                // All four timings are 1 s, and the waits below follow from them: the horn sounds
                // at once, Come is set after about 1 s, and the people appear after about 2 s.
                stop.StartDuDUTime = stop.BusMoveTime = stop.TalkTime = stop.BusBackTime = 1;
                // The picture sprite's name is later checked to start with this path.
                stop.PicPath = "Stop" + i;
            }
        });
        HuoBaJiePlane plane = Stage.Plane<HuoBaJiePlane>();

        Stage.Tap(stops[0]);
        Assert.True(Stage.Playing(SoundTypeEnum.HuoBaJie_DuDu));
        Host.RunSeconds(1.05f);
        Assert.True(stops[0].BusAnimator.GetBool("Come"));
        Host.RunSeconds(1f);
        Assert.True(stops[0].People.activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.HuoBaJie_DaiZhu));
        Assert.StartsWith("Stop0", Stage.Plane<PicPlane>().transform.Find("root/picFrame/pic").GetComponent<Image>().sprite.name);

        Stage.Click(plane, "ReSetButton");
        Assert.False(stops[0].People.activeSelf);
        Host.RunSeconds(3f);
        // Three seconds after Reset, Back is still not set on the bus animator.
        Assert.False(stops[0].BusAnimator.GetBool("Back"));
        Stage.Tap(stops[1]);
        // 2.05 s covers the 1 s horn delay plus the 1 s bus move for the second stop.
        Host.RunSeconds(2.05f);
        Assert.True(stops[1].People.activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.HuoBaJie_MiaoZhu));
        Stage.NoExceptions();
    }

    /// <summary>24 JingJuLianPu: a display of opera masks with its own music and a free camera that the drag turns and the wheel zooms.</summary>
    [Fact]
    public void JingJuLianPu()
    {
        Stage.StartLesson<LianPuPlane>(CoursewareName.JingJuLianPu, null, null);
        Host.RunSeconds(1.5f);
        Assert.True(Stage.Playing(SoundTypeEnum.BGM_LianPu));
        // Unlike ZhongGuoHong, this lesson's wheel moves the camera, and the drag changes mouseX.
        Assert.Equal(1f, Wheel());
        Drag();
        Assert.NotEqual(0f, Camera().mouseX);
        Stage.NoExceptions();
    }

    /// <summary>25 QingHuaCi: a pattern button retextures the vase and narrates it; the other patterns wait for the narration; Reset brings back the plain vase.</summary>
    [Fact]
    public void QingHuaCi()
    {
        QingHuaCi_Item vase = null;
        Stage.StartLesson<QingHuaCiPlane>(CoursewareName.QingHuaCi, go =>
        {
            Stage.Inspector(go, "ShowResetButton", true);
            // The cast maps P1–P4 to ButtonType values 1–4, which match the texture indexes
            // asserted below, for example P3 and texture2Ds[3].
            for (int i = 1; i <= 4; i++)
                Stage.Button(go, "root/Button/DownLeftButton/P" + i, typeof(QingHuaCi_ItemButton), (ButtonType)i);
        }, look =>
        {
            vase = Stage.SceneItem<QingHuaCi_Item>(look, "QingHua/bai");
            vase.Renderer = vase.gameObject.AddComponent<MeshRenderer>();
            // Five textures are made: index 0 is the plain vase that Reset returns to, and 1–4
            // pair with the pattern buttons.
            vase.texture2Ds = new Texture2D[5];
            for (int i = 0; i < 5; i++)
                vase.texture2Ds[i] = new Texture2D(2, 2);
        });
        QingHuaCiPlane plane = Stage.Plane<QingHuaCiPlane>();

        Stage.Click(plane, "P1");
        Assert.Same(vase.texture2Ds[1], vase.Renderer.material.mainTexture);
        Assert.True(Stage.Playing(SoundTypeEnum.QingHuaCi_ChanZhiHuaHui));
        Stage.Click(plane, "P3");
        // P3 was clicked while the first narration was still playing, so the texture is unchanged.
        Assert.Same(vase.texture2Ds[1], vase.Renderer.material.mainTexture);

        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.QingHuaCi_ChanZhiHuaHui)));
        Stage.Click(plane, "P3");
        Assert.Same(vase.texture2Ds[3], vase.Renderer.material.mainTexture);
        Assert.True(Stage.Playing(SoundTypeEnum.QingHuaCi_JuanCaoWen));
        Stage.Click(plane, "ReSetButton");
        // Reset is also ignored while a narration plays.
        Assert.Same(vase.texture2Ds[3], vase.Renderer.material.mainTexture);

        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.QingHuaCi_JuanCaoWen)));
        Stage.Click(plane, "ReSetButton");
        // Once the narration has ended, Reset restores texture 0.
        Assert.Same(vase.texture2Ds[0], vase.Renderer.material.mainTexture);
        Stage.NoExceptions();
    }

    /// <summary>26 SunWuKong: the cloud button swaps Wukong for his cloud for a while (taps wait); then a tap on him changes him into something else.</summary>
    [Fact]
    public void SunWuKong()
    {
        SunWuKong_Item wukong = null;
        Stage.StartLesson<SunWuKongPlane>(CoursewareName.SunWuKong, go =>
        {
            Stage.Button(go, "root/Button/DownLeftButton/Cloud", typeof(SunWuKong_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, "root/Button/DownLeftButton/Bang", typeof(SunWuKong_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            wukong = Stage.SceneItem<SunWuKong_Item>(look, "Scene/ClickItem");
            wukong.ShowWuKong = new GameObject("ShowWuKong");
            wukong.ShowWuKongAnimator = wukong.ShowWuKong.AddComponent<Animator>();
            wukong.CloudWuKong = new GameObject("Cloud");
            wukong.Bang = new GameObject("Bang");
            wukong.ClickChangeItem = new[] { new GameObject("C0"), new GameObject("C1"), new GameObject("C2") };
            // Cloud and Bang start hidden, so their active state after the clicks reflects only
            // what the lesson did.
            foreach (GameObject go in new[] { wukong.CloudWuKong, wukong.Bang }) go.SetActive(false);
            Array.ForEach(wukong.ClickChangeItem, c => c.SetActive(false));
        });
        SunWuKongPlane plane = Stage.Plane<SunWuKongPlane>();

        Stage.Click(plane, "Cloud");
        Assert.True(Stage.Playing(SoundTypeEnum.SunWuKong_Yun));
        // About 1 s after the Cloud click, the cloud form has replaced the shown Wukong and Atk is
        // set.
        Host.RunSeconds(1.05f);
        Assert.True(wukong.CloudWuKong.activeSelf);
        Assert.False(wukong.ShowWuKong.activeSelf);
        Assert.True(wukong.ShowWuKongAnimator.GetBool("Atk"));
        Stage.Tap(wukong);
        // A tap during the cloud phase produces no change sound.
        Assert.False(Stage.Playing(SoundTypeEnum.SunWuKong_Change));

        // After 2.5 s more, about 3.55 s in total, Wukong is back and taps work again.
        Host.RunSeconds(2.5f);
        Assert.False(wukong.CloudWuKong.activeSelf);
        Assert.True(wukong.ShowWuKong.activeSelf);
        Stage.Tap(wukong);
        Assert.True(Stage.Playing(SoundTypeEnum.SunWuKong_Change));
        Host.RunSeconds(0.55f);
        Assert.False(wukong.ShowWuKong.activeSelf);
        // Passes as long as at least one of the three change items is active; the test does not
        // fix which one.
        Assert.Contains(wukong.ClickChangeItem, c => c.activeSelf);
        Stage.NoExceptions();
    }

    static TP_Camera Camera()
    {
        return GameManager.Instance.d3Camera.GetComponent<TP_Camera>();
    }

    /// <summary>One notch of the mouse wheel; returns how much nearer the camera is asked to come.</summary>
    static float Wheel()
    {
        float before = Camera().curDis;
        Host.SetScroll(Vector2.up);
        Host.RunFrames(1);
        // For example, if curDis goes from 3 to 2, the result is 1; a locked camera gives 0.
        return before - Camera().curDis;
    }

    /// <summary>A left-button drag to the right across the screen.</summary>
    static void Drag()
    {
        Host.SetMousePosition(new Vector3(100, 100, 0));
        // Press, move and release each get their own frame so that the camera's per-frame update
        // sees every state; the mouse moves 100 px right along y = 100.
        Host.PressMouse(0);
        Host.RunFrames(1);
        Host.SetMousePosition(new Vector3(200, 100, 0));
        Host.RunFrames(1);
        Host.ReleaseMouse(0);
        Host.RunFrames(1);
    }
}
