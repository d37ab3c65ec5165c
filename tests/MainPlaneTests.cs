/*
 * These tests drive MainPlane's buttons after a lesson start. Lesson() registers the shared
 * panels, a ScreenShotPlane with its child nodes and timings, and the BaBaoFan lesson panel, then
 * starts the stage and takes the open MainPlane. Click presses a button by its path under
 * root/Button. Each test then advances simulated time through Host and checks what can be seen:
 * the canvas alpha, saved files, sprite names, the audio state and quit requests.
 * Stage.NoExceptions at the end of each test makes any exception raised along the way fail it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 2: MainPlane's buttons, opened as a lesson load opens it.</summary>
public class MainPlaneTests
{
    /// <summary>Boots into lesson 3 with the shared panels and the ScreenShotPlane; returns the open MainPlane.</summary>
    static MainPlane Lesson()
    {
        // PackageMateril mode with id "3"; StartTests show that this id loads the BaBaoFan scene.
        Stage.Boot(AppRunModle.PackageMateril, "3");
        Stage.SharedPanels();
        Stage.Panel<ScreenShotPlane>(UIType.ScreenShotPlane, (go, plane) =>
        {
            Stage.Node(go, "root/Pic", typeof(Image));
            Stage.Node(go, "root/Up");
            Stage.Node(go, "root/Down");
            // These timings bound the photo test's waits: one second for Up to settle and three
            // seconds for the message to appear.
            plane.MaskMoveTime = 0.2f;
            plane.ShowTime = 0.5f;
            plane.MoveTime = plane.ScaleTime = 0.3f;
        });
        Stage.Panel<BaBaoFan_ItemPlane>(UIType.BaBaoFanPlane, (go, p) => Stage.LessonPanelButtons(go));
        Stage.Lesson(CoursewareName.BaBaoFan, () => { });
        Stage.Start(10);
        // Takes the first open MainPlane; the start tests assert that exactly one is open after
        // such a start.
        return Stage.Open<MainPlane>()[0];
    }

    static void Click(MainPlane main, string button)
    {
        // Invokes onClick directly rather than through pointer events, so the button's
        // interactable state plays no part; for example, "UpRightButton/PhotoButton" resolves to
        // root/Button/UpRightButton/PhotoButton.
        main.transform.Find("root/Button/" + button).GetComponent<Button>().onClick.Invoke();
    }

    [Fact]
    public void APhotoHidesThePanelsSavesAJpgShowsTheShotAndEndsInTheMessageOncePerTwoSeconds()
    {
        MainPlane main = Lesson();
        CanvasGroup root = main.transform.Find("root").GetComponent<CanvasGroup>();

        Click(main, "UpRightButton/PhotoButton");
        // Alpha is 0 straight after the click and back to 1 one frame later, so the panels are
        // hidden for only the single captured frame.
        Assert.Equal(0f, root.alpha);
        Host.RunFrames(1);
        Assert.Equal(1f, root.alpha);
        string[] photos = Directory.GetFiles(main.ScreenShotPath, "*.jpg");
        Assert.Single(photos);
        // FF D8 is the JPEG start-of-image marker, so this checks that the file holds JPEG data
        // and not just a .jpg name.
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(photos[0])[..2]);
        ScreenShotPlane shot = Assert.Single(Stage.Open<ScreenShotPlane>());
        Transform pic = shot.transform.Find("root/Pic");
        // A texture as wide as the screen shows that the picture is the full-screen capture.
        Assert.Equal(Screen.width, pic.GetComponent<Image>().material.mainTexture.width);

        Transform up = shot.transform.Find("root/Up");
        Assert.True(Host.RunUntil(() => up.localPosition.y < 0.01f, 1f));
        // A second press while the shot is still on screen leaves alpha at 1, so no new capture
        // starts.
        Click(main, "UpRightButton/PhotoButton");
        Assert.Equal(1f, root.alpha);
        Assert.True(Host.RunUntil(() => Stage.Open<MessageBox>().Length == 1, 3f));
        // Within three seconds the picture has shrunk to zero scale at the photo button's position
        // and its image is turned off.
        Assert.Equal(Vector3.zero, pic.localScale);
        Assert.Equal(main.transform.Find("root/Button/UpRightButton/PhotoButton").position, pic.position);
        Assert.False(pic.GetComponent<Image>().enabled);

        // After one more second the press hides the panels again, so a new photo is allowed.
        Host.RunSeconds(1f);
        Click(main, "UpRightButton/PhotoButton");
        Assert.Equal(0f, root.alpha);
        Stage.NoExceptions();
    }

    [Fact]
    public void TheBgmButtonStopsAndResumesTheMusicEvenDuringItsFadesAndTheCameraButtonLogsThatNoCameraChanged()
    {
        MainPlane main = Lesson();
        AudioSource bgm = GameManager.Instance.transform.Find("BGM").GetComponent<AudioSource>();
        Image image = main.transform.Find("root/Button/UpRightButton/BGMButton").GetComponent<Image>();

        // The half-second wait makes the first press land while the music is still fading in.
        Host.RunSeconds(0.5f);
        Click(main, "UpRightButton/BGMButton");
        Host.RunSeconds(1f);
        Assert.Equal("BGMClose", image.sprite.name);
        Assert.False(bgm.isPlaying);
        Click(main, "UpRightButton/BGMButton");
        Host.RunSeconds(3f);
        Assert.Equal("BGMOpen", image.sprite.name);
        Assert.True(bgm.isPlaying);
        Assert.Equal(0.65f, bgm.volume, 3);
        // The two presses five frames apart fall inside the fade-out; the music must still end up
        // playing at the full 0.65 rather than stuck part-way through a fade.
        Click(main, "UpRightButton/BGMButton");
        Host.RunFrames(5);
        Click(main, "UpRightButton/BGMButton");
        Host.RunSeconds(3f);
        Assert.True(bgm.isPlaying);
        Assert.Equal(0.65f, bgm.volume, 3);

        // With no other camera to switch to, the press only logs the failure text checked below.
        Click(main, "UpRightButton/ChangeCameraButton");
        Assert.True(Stage.Logged("转换失败"));
        Stage.NoExceptions();
    }

    [Fact]
    public void TheExitButtonPlaysTheSystemSoundAndQuitsAndSoDoesEscape()
    {
        MainPlane main = Lesson();
        Click(main, "UpLeftButton/EixtButton");
        Assert.True(Host.QuitRequested);
        // The exit press also plays the system clip on the UI audio source, checked by its
        // instance name.
        AudioSource ui = GameManager.Instance.transform.Find("Audios/UI AudioSourse Parent/UI").GetComponent<AudioSource>();
        Assert.Equal("snd_system(Clone)", ui.clip.name);
        Assert.True(ui.isPlaying);

        // Starts a second lesson, so the Escape check runs on a new MainPlane.
        Lesson();
        Host.PressKey(KeyCode.Escape);
        // The key press is handled during the next frame.
        Host.RunFrames(1);
        Assert.True(Host.QuitRequested);
        Stage.NoExceptions();
    }
}
