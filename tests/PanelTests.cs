/*
 * These tests open the shared panels through GameManager after Game() starts the stage, then check
 * content, reuse of the same instance and timing. Time moves only through Host.RunSeconds and
 * RunFrames, so each deadline is bracketed from both sides: a 3-second loop is checked as still
 * active at 2.9 seconds and hidden at 3.1. The picture test covers both sources a path can resolve
 * to, Resources and the lesson's texture bundle. The last test checks that a panel requested from
 * the lesson callback during the scene load is the same instance LoadManager opens.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 3: the shared panels, opened through GameManager and UIManager.</summary>
public class PanelTests
{
    /// <summary>
    /// Starts the stage with argument 1 and returns the GameManager singleton; each test boots and
    /// registers its panels before calling this.
    /// </summary>
    static GameManager Game()
    {
        Stage.Start(1);
        return GameManager.Instance;
    }

    [Fact]
    public void AMessageShowsItsTextAndHidesAfterShowTimeWhichANewMessageRestarts()
    {
        Stage.Boot(AppRunModle.DeveloperMode);
        Stage.SharedPanels();
        GameManager game = Game();

        UIBase box = game.ShowPlane(UIType.MessageBox, "one");
        Text text = box.GetComponentInChildren<Text>();
        Assert.Equal("one", text.text);
        Host.RunSeconds(1.5f);
        // Asking for the message box again returns the same box and replaces its text.
        Assert.Same(box, game.ShowPlane(UIType.MessageBox, "two"));
        Assert.Equal("two", text.text);
        Host.RunSeconds(1.5f);
        // At 3.0 seconds from the first message, which is 1.5 seconds after the second, the box is
        // still shown; 0.6 seconds later it is hidden. The show time therefore lies between 1.5
        // and 2.1 seconds and restarts with each new message.
        Assert.True(box.gameObject.activeSelf);
        Host.RunSeconds(0.6f);
        Assert.False(box.gameObject.activeSelf);
        Stage.NoExceptions();
    }

    [Fact]
    public void APictureComesFromResourcesOrTheTextureBundleAndSlidesInAndOutAndAHideBeforeAnyPictureDoesNothing()
    {
        Stage.Boot(AppRunModle.PackageMateril, "3");
        Host.Placeholders = false;
        Stage.SharedPanels();
        // Lotus exists only in Resources, as an 8x8 sprite; Nuts exists only in the lesson's
        // texture bundle, as a 16x8 texture stored under "Nuts.png".
        Host.RegisterResource("Texture/Lotus", Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero));
        Texture2D nuts = new Texture2D(16, 8);
        Stage.Lesson(CoursewareName.BaBaoFan, () => { }, textures: new Dictionary<string, Object> { ["Nuts.png"] = nuts });
        GameManager game = Game();
        Host.RunFrames(10);

        // A hide before any picture has been shown must do nothing; Stage.NoExceptions at the end
        // enforces this.
        game.ShowPicPlane(string.Empty, false);
        // A path found in neither source logs the failure text with the path appended.
        game.ShowPicPlane("Texture/Raisins", true);
        Assert.True(Stage.Logged("加载图片失败! Texture/Raisins"));
        game.ShowPicPlane(string.Empty, false);

        game.ShowPicPlane("Texture/Lotus", true);
        PicPlane pic = Assert.Single(Stage.Open<PicPlane>());
        Transform frame = pic.transform.Find("root/picFrame");
        Image image = frame.Find("pic").GetComponent<Image>();
        // A width of 8 identifies the sprite taken from Resources.
        Assert.Equal(8, image.sprite.texture.width);
        Host.RunSeconds(0.6f);
        // After 0.6 seconds the frame has slid in to x = -710, and a hide slides it out to x =
        // -1200.
        Assert.Equal(-710f, frame.localPosition.x, 1);
        game.ShowPicPlane(string.Empty, false);
        Host.RunSeconds(0.6f);
        Assert.Equal(-1200f, frame.localPosition.x, 1);

        game.ShowPicPlane("Texture/Nuts", true);
        // "Texture/Nuts" resolves to the bundle entry "Nuts.png", and the very same texture object
        // ends up behind the sprite.
        Assert.Same(nuts, image.sprite.texture);
        Host.RunSeconds(0.6f);
        Assert.Equal(-710f, frame.localPosition.x, 1);
        Stage.NoExceptions();
    }

    [Fact]
    public void AnEffectShowsItsObjectWithItsSoundAndALoopStaysLoopEffectTime()
    {
        Stage.Boot(AppRunModle.DeveloperMode);
        Stage.Panel<EffectPlane>(UIType.EffectPlane, (go, plane) =>
        {
            Stage.Node(go, "root/Strong");
            Stage.Node(go, "root/Loop");
        });
        GameManager game = Game();

        UIBase effect = game.ShowEffectPlane(EffectType.Strong);
        // Strong shows only root/Strong and plays the Effect_Strong clip on the UI source.
        Assert.True(effect.transform.Find("root/Strong").gameObject.activeSelf);
        Assert.False(effect.transform.Find("root/Loop").gameObject.activeSelf);
        AudioSource ui = game.transform.Find("Audios/UI AudioSourse Parent/UI").GetComponent<AudioSource>();
        Assert.Equal("Effect_Strong(Clone)", ui.clip.name);
        Assert.True(ui.isPlaying);

        Assert.Same(effect, game.ShowEffectPlane(EffectType.Loop, false));
        ((EffectPlane)effect).LoopEffectTime = 3;
        Assert.False(effect.transform.Find("root/Strong").gameObject.activeSelf);
        Assert.True(effect.transform.Find("root/Loop").gameObject.activeSelf);
        Host.RunSeconds(2.9f);
        Assert.True(effect.gameObject.activeSelf);
        Host.RunSeconds(0.2f);
        Assert.False(effect.gameObject.activeSelf);
        Stage.NoExceptions();
    }

    [Fact]
    public void TheMaskFadesInHoldsAndFadesOut()
    {
        Stage.Boot(AppRunModle.DeveloperMode);
        Stage.Panel<MaskPlane>(UIType.MaskPlane, (go, plane) => plane.Image = Stage.Node(go, "root/Image", typeof(Image)).GetComponent<Image>());
        GameManager game = Game();

        MaskPlane mask = (MaskPlane)game.ShowPlane(UIType.MaskPlane, string.Empty);
        mask.ShowMaskSmooth(Color.white, 2f, 1f);
        Host.RunSeconds(0.25f);
        // Alpha is about half at 0.25 seconds, full at 1.25 seconds, and zero with the panel
        // inactive by 2.15 seconds.
        Assert.InRange(mask.Image.color.a, 0.4f, 0.6f);
        Host.RunSeconds(1f);
        Assert.Equal(1f, mask.Image.color.a);
        Host.RunSeconds(0.9f);
        Assert.Equal(0f, mask.Image.color.a);
        Assert.False(mask.gameObject.activeSelf);
        Stage.NoExceptions();
    }

    [Fact]
    public void TheLoadMaskGoesWithTheSceneAndAPanelAskedForDuringTheLoadIsTheOneLoadManagerOpens()
    {
        Stage.Boot(AppRunModle.PackageMateril, "3");
        Stage.SharedPanels();
        Stage.Panel<BaBaoFan_ItemPlane>(UIType.BaBaoFanPlane, (go, p) => Stage.LessonPanelButtons(go));
        UIBase early = null;
        // The lesson's load callback asks GameManager for the lesson panel while the scene is
        // loading and keeps the result in early.
        Stage.Lesson(CoursewareName.BaBaoFan, () => early = GameManager.Instance.GetUIPlane(UIType.BaBaoFanPlane));
        GameManager game = Game();

        LoadSceneMask mask = Assert.Single(Stage.Open<LoadSceneMask>());
        Host.RunFrames(10);
        // Unity's overloaded == reports a destroyed object as null, so this shows that the load
        // mask was destroyed once the scene finished.
        Assert.True(mask == null);
        Assert.IsType<BaBaoFan_ItemPlane>(early);
        // Only one lesson panel exists, and it is the one handed out early, so the request made
        // during the load did not create a second copy.
        Assert.Same(early, Assert.Single(Stage.Open<BaBaoFan_ItemPlane>()));
        Assert.Same(early, game.GetUIPlane(UIType.BaBaoFanPlane));
        Stage.NoExceptions();
    }
}
