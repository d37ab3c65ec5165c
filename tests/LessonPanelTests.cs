/*
 * Checks behaviour shared by ItemTooltipPlane panels: inspector switches choosing which buttons
 * show, the delayed start action and zoom, the sound toggle, ItemButton clicks reaching the
 * lesson, the moving button effect, helper icons, tip points, timed locks and step-by-step
 * unlocking. Each test builds panel and scene through Begin, advances the Host by frames or
 * seconds, presses buttons through Stage.Click and reads their state via At and On.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 5: a lesson panel's own controls (ItemTooltipPlane), its ItemButtons, helper icons and tip points.</summary>
public class LessonPanelTests
{
    /// <summary>Starts a lesson as Stage.StartLesson does, without running frames; scene runs after Stage.LessonScene.</summary>
    static void Begin<TPanel>(CoursewareName lesson, Action<GameObject> panel, Action<InitGameManagerData> scene = null) where TPanel : ItemTooltipPlane
    {
        // The scene callback runs inside the registered lesson scene after Stage.LessonScene has
        // built the InitGameManagerData, so tests can hang objects under its lookTarget before the
        // lesson's first frame.
        Stage.RegisterLesson<TPanel>(lesson, panel, () =>
        {
            InitGameManagerData data = Stage.LessonScene(lesson);
            scene?.Invoke(data);
        });
        // No frames are stepped here; the first test counts frames after this point to see the
        // start action arrive one frame late.
        Host.Start();
    }

    static Transform Child(Transform parent, string name, params Type[] components)
    {
        Transform t = new GameObject(name, components).transform;
        // worldPositionStays false keeps the new object at the parent's local origin instead of
        // its former world position.
        t.SetParent(parent, false);
        return t;
    }

    /// <summary>The panel's node at root/Button/DownLeftButton/name, or at path from the panel.</summary>
    static GameObject At(Component plane, string name)
    {
        // The DownLeftButton path is tried first, then the path from the panel; if neither exists
        // the null Transform throws on .gameObject.
        return (plane.transform.Find("root/Button/DownLeftButton/" + name) ?? plane.transform.Find(name)).gameObject;
    }

    static bool On(Component plane, string button)
    {
        return At(plane, button).GetComponent<Button>().interactable;
    }

    [Fact]
    public void ThePanelShowsTheButtonsItsSettingsAskRunsItsStartActionAFrameAfterStartAndZoomsByZoomSpeed()
    {
        Begin<BaBaoFan_ItemPlane>(CoursewareName.BaBaoFan, go => Stage.Inspector(go, ("ShowSoundButton", true), ("ShowLookButton", true),
            ("StartEnterType", ItemTooltipPlane.FuncyionButton.Look), ("LockCamera", false), ("ZoomSpeed", 3f)));
        Assert.True(Host.RunUntil(() => Stage.Open<BaBaoFan_ItemPlane>().Length == 1));
        BaBaoFan_ItemPlane plane = Stage.Plane<BaBaoFan_ItemPlane>();
        GameObject scale = At(plane, "root/Button/DownRightButton/ScaleButton");

        // One frame after the panel opens, Sound and Look show as set while Control and Reset stay
        // hidden; the scale button shows only after a second frame, from the Look start action.
        Host.RunFrames(1);
        Assert.Equal(new[] { true, true, false, false }, Array.ConvertAll(new[] { "SoundButton", "LookButton", "ControlButton", "ReSetButton" }, b => At(plane, b).activeSelf));
        Assert.False(scale.activeSelf);
        Host.RunFrames(1);
        Assert.True(scale.activeSelf);

        Transform camera = GameManager.Instance.d3Camera.transform, target = GameManager.Instance.lookTarget;
        Stage.Click(plane, "root/Button/DownRightButton/ScaleButton/ZoomInButton");
        Host.RunSeconds(3);
        // xUnit's precision argument rounds to one decimal place, so a distance of 7.04 passes and
        // 7.06 fails.
        Assert.Equal(7f, Vector3.Distance(camera.position, target.position), 1);
        Stage.Click(plane, "root/Button/DownRightButton/ScaleButton/ZoomOutButton");
        Host.RunSeconds(3);
        Assert.Equal(10f, Vector3.Distance(camera.position, target.position), 1);
        Stage.NoExceptions();
    }

    [Fact]
    public void TheSoundButtonPlaysTheSongWithItsEffectUntilASecondPressOrItsEnd()
    {
        Begin<LCX_ItemPlane>(CoursewareName.LiuChiXiang, go => Stage.Inspector(go, ("ShowSoundButton", true)));
        Host.RunFrames(10);
        LCX_ItemPlane plane = Stage.Plane<LCX_ItemPlane>();
        // The effect is a clone placed under SoundButton, so the panel instantiates it rather than
        // the test.
        GameObject effect = At(plane, "SoundButton/ButtonEffect(Clone)");

        Stage.Click(plane, "SoundButton");
        Assert.True(Stage.Playing(SoundTypeEnum.LCX_Song));
        Assert.True(effect.activeSelf && effect.GetComponent<TweenScale>().enabled);
        Stage.Click(plane, "SoundButton");
        Assert.False(Stage.Playing(SoundTypeEnum.LCX_Song) || effect.activeSelf);

        Stage.Click(plane, "SoundButton");
        // Within 1.5 s the song is expected to end on its own, hiding the effect just as a second
        // press does.
        Host.RunSeconds(1.5f);
        Assert.False(Stage.Playing(SoundTypeEnum.LCX_Song) || effect.activeSelf);
        // The end turned the song off, so the next press plays it again.
        Stage.Click(plane, "SoundButton");
        Assert.True(Stage.Playing(SoundTypeEnum.LCX_Song));
        Stage.NoExceptions();
    }

    [Fact]
    public void AButtonClickReachesTheManagerTheChosenEffectFollowsItAndHelpersAndTipPointsShowByType()
    {
        GameObject[] scenes = null;
        GameObject hit = null, tip = null;
        Begin<MangRenMoXiangPlane>(CoursewareName.MangRenMoXiang, go =>
        {
            // The cast ties each name to its type: Mode2 gets (ButtonType)2 and Mode3 gets
            // (ButtonType)3.
            for (int i = 2; i <= 3; i++)
                Stage.Button(go, "root/Button/DownLeftButton/Mode" + i, typeof(MangRenMoXiang_ItemButton), (ButtonType)i);
            foreach (HelperType type in new[] { HelperType.Spin, HelperType.Touch })
            {
                GameObject helper = Stage.Node(go, "root/Helper/" + type, typeof(ShowHelp));
                helper.GetComponent<ShowHelp>().HelperType = type;
                Stage.Node(helper, "Icon", typeof(Image));
            }
            // With ShowHelper set to Spin, only the Spin helper's icon should show, moved to
            // HelperStartPos; Touch stays hidden.
            Stage.Inspector(go, ("ShowHelper", HelperType.Spin), ("HelperStartPos", new Vector3(40, 50, 0)));
        }, s =>
        {
            Transform scene = Child(s.lookTarget, "Scene");
            scenes = new[] { Child(scene, "Out").gameObject, Child(scene, "In").gameObject };
            // Out and In become the controller's Scene array in that order, so index 1 is In.
            scene.gameObject.AddComponent<MangRenMoXiang_Contorller>().Scene = scenes;
            Transform dx = Child(scene, "DX");
            hit = Child(dx, "Hit").gameObject;
            Child(dx, "LookType");
            tip = Child(Child(scene, "Tip", typeof(TipPiont)), "Icon").gameObject;
        });
        Host.RunFrames(10);
        MangRenMoXiangPlane plane = Stage.Plane<MangRenMoXiangPlane>();
        // Both ShowHelp nodes and the single TipPiont are expected to be registered with
        // GameManager by now.
        Assert.Equal(2, GameManager.Instance.showHelps.Count);
        Assert.Single(GameManager.Instance.tipPionts);
        Assert.Equal(new Vector3(40, 50, 0), At(plane, "root/Helper/Spin").transform.localPosition);
        Assert.True(At(plane, "root/Helper/Spin/Icon").activeSelf);
        Assert.False(At(plane, "root/Helper/Touch/Icon").activeSelf);

        Stage.Click(plane, "Mode2");
        // Mode2 shows In and hides Out, Hit and the tip icon; it also hides the Spin helper icon.
        Assert.True(scenes[1].activeSelf && !scenes[0].activeSelf && !hit.activeSelf && !tip.activeSelf);
        Assert.False(At(plane, "root/Helper/Spin/Icon").activeSelf);
        GameObject effect = At(plane, "Mode2/ButtonEffect");
        Assert.True(effect.activeSelf && effect.GetComponent<TweenScale>().enabled);

        Stage.Click(plane, "Mode3");
        Assert.True(scenes[0].activeSelf && hit.activeSelf && tip.activeSelf);
        // The same effect object is reparented from Mode2 to Mode3, so one instance follows the
        // chosen button.
        Assert.Same(At(plane, "Mode3").transform, effect.transform.parent);
        Stage.NoExceptions();
    }

    [Fact]
    public void AButtonLocksTheButtonsForItsResetTimeThenRestoresThemAndDropsTheChoice()
    {
        Begin<KongRongRangLiPlane>(CoursewareName.kongRongRangLi, go =>
        {
            for (int i = 1; i <= 3; i++)
                Stage.Button(go, "root/Button/DownLeftButton/Pear" + i, typeof(KongRongRangLi_ItemButton), (ButtonType)i).GetComponent<ItemButton>().ResetTime = 2f;
        }, s => Child(Child(s.lookTarget, "Scene"), "krrl_boy_待机", typeof(Animator), typeof(KongRongRangLi_Item)));
        Host.RunFrames(10);
        KongRongRangLiPlane plane = Stage.Plane<KongRongRangLiPlane>();
        Button pear1 = At(plane, "Pear1").GetComponent<Button>();
        GameObject effect = At(plane, "root/Button/ButtonEffect");

        Stage.Click(plane, "Pear1");
        Assert.True(Stage.Playing(SoundTypeEnum.KongRongRangLi_GeGe));
        Assert.True(On(plane, "Pear1") && !On(plane, "Pear2") && !On(plane, "Pear3"));
        Assert.True(plane.IsCurrentButton(pear1) && effect.activeSelf);
        Assert.Same(pear1.transform, effect.transform.parent);

        // At 1.8 s the lock still holds; 0.2 s more reaches the 2 s ResetTime, when all pears
        // return, the choice clears and the effect hides.
        Host.RunSeconds(1.8f);
        Assert.False(On(plane, "Pear2"));
        Host.RunSeconds(0.2f);
        Assert.True(On(plane, "Pear1") && On(plane, "Pear2") && On(plane, "Pear3"));
        Assert.False(plane.IsCurrentButton(pear1) || effect.activeSelf);
        Stage.NoExceptions();
    }

    [Fact]
    public void AStepButtonLocksTheStepsAndUnlocksOnlyTheNextOne()
    {
        MinNong_Item[] items = new MinNong_Item[3];
        Begin<MinNongPlane>(CoursewareName.MinNong, go =>
        {
            for (int i = 1; i <= 3; i++)
                Stage.Button(go, "root/Button/DownLeftButton/Step" + i, typeof(MinNong_ItemButton), (ButtonType)i);
            // The reset button is set to show, yet it stays locked until a step has been taken.
            Stage.Inspector(go, ("ShowResetButton", true));
        }, s =>
        {
            for (int i = 0; i < 3; i++)
            {
                items[i] = Child(s.lookTarget, "Step" + (i + 1), typeof(Animator)).gameObject.AddComponent<MinNong_Item>();
                items[i].ButtonType = (ButtonType)(i + 1);
            }
        });
        Host.RunFrames(10);
        MinNongPlane plane = Stage.Plane<MinNongPlane>();
        Assert.True(On(plane, "Step1") && !On(plane, "Step2") && !On(plane, "ReSetButton"));

        Stage.Click(plane, "Step1");
        // Each step locks itself and unlocks only the next one; Step3 stays locked after Step1.
        Assert.True(!On(plane, "Step1") && On(plane, "Step2") && !On(plane, "Step3") && On(plane, "ReSetButton"));
        Stage.Click(plane, "Step2");
        // Only the pressed step's item stays visible; the earlier one is hidden.
        Assert.True(items[1].gameObject.activeSelf && !items[0].gameObject.activeSelf);
        Assert.True(!On(plane, "Step2") && On(plane, "Step3"));
        Stage.NoExceptions();
    }
}
