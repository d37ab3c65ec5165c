using System;
using UnityEngine;
using Xunit;

/// <summary>Job 6: the 3-D camera (CameraController, TP_Camera) driven by drags, zoom, presets and taps.</summary>
public class CameraTests
{
    /// <summary>Starts a lesson as Stage.StartLesson does; scene runs after Stage.LessonScene.</summary>
    static void Begin<TPanel>(CoursewareName lesson, Action<GameObject> panel, Action<InitGameManagerData> scene = null) where TPanel : ItemTooltipPlane
    {
        // Stage.Start(10) runs ten frames, so the lesson and camera are set up before the test
        // drives them.
        Stage.RegisterLesson<TPanel>(lesson, panel, () =>
        {
            InitGameManagerData data = Stage.LessonScene(lesson);
            scene?.Invoke(data);
        });
        Stage.Start(10);
    }

    /// <summary>A left-button drag over the 3-D scene: press, move over ten frames, release.</summary>
    static void Drag(Vector3 from, Vector3 by)
    {
        Host.SetMousePosition(from);
        Host.PressMouse(0);
        Host.RunFrames(1);
        // Ten equal steps spread the move over frames, as a real drag arrives; a one-frame jump
        // would read as a single delta.
        for (int i = 1; i <= 10; i++)
        {
            Host.SetMousePosition(from + by * (i / 10f));
            Host.RunFrames(1);
        }
        Host.ReleaseMouse(0);
        Host.RunFrames(1);
    }

    /// <summary>Where the camera stands once it has settled on its wanted angles and distance.</summary>
    static void AssertSettled(TP_Camera tp)
    {
        // Three seconds give the smoothed follow time to reach the wanted spot within 0.05.
        Host.RunSeconds(3);
        // Wanted spot: the target plus the offset (0, 0, -curDis) turned by pitch mouseY and yaw
        // mouseX; with both at 0 and curDis 10 that is 10 units behind on -z.
        Vector3 wanted = tp.target.position + Quaternion.Euler(tp.mouseY, tp.mouseX, 0) * new Vector3(0, 0, -tp.curDis);
        Assert.True(Vector3.Distance(wanted, tp.transform.position) < 0.05f, tp.transform.position + " is not " + wanted);
    }

    [Fact]
    public void DragsOrbitTheTargetWithinTheXYLimitsAndTheZoomButtonsStayWithinTheDistances()
    {
        Begin<LCX_ItemPlane>(CoursewareName.LiuChiXiang, go => { });
        TP_Camera tp = CameraController.Instance.tpCameraScript;
        LCX_ItemPlane plane = Stage.Plane<LCX_ItemPlane>();

        Drag(new Vector3(400, 300), new Vector3(100, 0));
        // A 100-pixel horizontal drag ends at mouseX 30, and mouseY stays at 30.
        Assert.Equal(30f, tp.mouseX, 3);
        Assert.Equal(30f, tp.mouseY, 3);
        Drag(new Vector3(400, 300), new Vector3(0, -1000));
        // A far upward drag stops at the upper limit of 80, and a far downward one at -5.
        Assert.Equal(80f, tp.mouseY);
        for (int i = 0; i < 6; i++)
            Stage.Click(plane, "root/Button/DownRightButton/ScaleButton/ZoomInButton");
        // Six zoom-ins stop at the least distance of 2; ten zoom-outs stop at the most, 20.
        Assert.Equal(2f, tp.curDis);
        AssertSettled(tp);

        Drag(new Vector3(400, 300), new Vector3(0, 1000));
        Assert.Equal(-5f, tp.mouseY);
        for (int i = 0; i < 10; i++)
            Stage.Click(plane, "root/Button/DownRightButton/ScaleButton/ZoomOutButton");
        Assert.Equal(20f, tp.curDis);
        AssertSettled(tp);
        Stage.NoExceptions();
    }

    [Fact]
    public void ThePanelsResetTakesItsPresetOnTheLookTargetAndLocksTheCamera()
    {
        Begin<BaBaoFan_ItemPlane>(CoursewareName.BaBaoFan, go => Stage.Inspector(go, ("ShowResetButton", true), ("LockCamera", false)),
            s => s.d3Camera.GetComponent<TP_Camera>().target = new GameObject("Plate").transform);
        TP_Camera tp = CameraController.Instance.tpCameraScript;
        Assert.Equal("Plate", tp.target.name);

        Stage.Click(Stage.Plane<BaBaoFan_ItemPlane>(), "ReSetButton");
        // Reset swaps the target set in the scene for the manager's look target.
        Assert.Same(GameManager.Instance.lookTarget, tp.target);
        Assert.Equal((0f, 30f, 20f, 30f, 60f), (tp.mouseX, tp.mouseY, tp.curDis, tp.minYLimit, tp.maxYLimit));
        AssertSettled(tp);

        Vector3 position = tp.transform.position;
        Drag(new Vector3(400, 300), new Vector3(100, -1000));
        Host.SetScroll(new Vector2(0, -3));
        Host.RunSeconds(1);
        // With the camera locked neither a drag nor a scroll moves the angles, the distance or the
        // camera.
        Assert.Equal((0f, 30f, 20f), (tp.mouseX, tp.mouseY, tp.curDis));
        Assert.Equal(position, tp.transform.position);
        Stage.NoExceptions();
    }

    [Fact]
    public void ATapOnTheSceneReachesTheLessonAndHidesTheTouchHelperThatFollowedItsTargetButADragDoesNot()
    {
        Transform touchPos = null;
        LanYuChongShu_Item musician = null;
        Begin<LanYuChongShuPlane>(CoursewareName.LanYuChongShu, go =>
        {
            GameObject helper = Stage.Node(go, "root/Helper/Touch", typeof(ShowHelp));
            helper.GetComponent<ShowHelp>().HelperType = HelperType.Touch;
            Stage.Node(helper, "Icon", typeof(UnityEngine.UI.Image));
            Stage.Inspector(go, ("ShowHelper", HelperType.Touch));
        }, s =>
        {
            touchPos = new GameObject("TouchPos").transform;
            touchPos.SetParent(s.lookTarget, false);
            touchPos.localPosition = new Vector3(1, 2, 0);
            GameObject scene = new GameObject("Scene");
            scene.transform.SetParent(s.lookTarget, false);
            musician = new GameObject("Musician", typeof(Animator), typeof(BoxCollider)).AddComponent<LanYuChongShu_Item>();
            musician.transform.SetParent(scene.transform, false);
            musician.lookTypes = new LanYuChongShu_Item.LookType[0];
            LanYuChongShu_Contorller controller = scene.AddComponent<LanYuChongShu_Contorller>();
            controller.SceneItem = new[] { new GameObject("Short"), new GameObject("Long") };
            controller.Items = new[] { musician };
        });
        Transform touch = Stage.Plane<LanYuChongShuPlane>().transform.Find("root/Helper/Touch");
        // The helper icon follows TouchPos on screen, so the two screen positions must match.
        Vector3 screen = GameManager.Instance.d3Camera.WorldToScreenPoint(touchPos.position);
        Assert.Equal(screen.x, touch.position.x, 2);
        Assert.Equal(screen.y, touch.position.y, 2);

        // A drag that starts on the musician is not a tap: no laugh, and the helper stays.
        Drag(GameManager.Instance.d3Camera.WorldToScreenPoint(musician.transform.position), new Vector3(100, 0));
        Host.RunSeconds(2);
        Assert.False(Stage.Playing(SoundTypeEnum.LanYuChongShu_Laugh));
        Assert.True(touch.Find("Icon").gameObject.activeSelf);

        Stage.Tap(musician);
        Assert.False(touch.Find("Icon").gameObject.activeSelf);
        // The laugh comes in as BGM, after the silent scene's BGM source has faded out.
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.LanYuChongShu_Laugh), 3));
        Stage.NoExceptions();
    }
}
