/*
 * These tests cover the start: Stage.Boot picks a run mode, LessonWithPanels registers the shared
 * and lesson panels plus a lesson whose load callback creates a ground object, and Stage.Start
 * runs the start. Each test then checks the active scene and which panels are open. In Release the
 * lesson id is read from ar_index.txt in persistentDataPath, while PackageMateril takes the id
 * passed to Boot. DeveloperMode ends at build index 1. Without a registered lesson the start ends
 * at build index 2 in Release and at index 4 in PackageMateril.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The start: GameManager picks the lesson or scene by run mode, and LoadManager opens the panels.</summary>
public class StartTests
{
    static void LessonWithPanels(CoursewareName lesson)
    {
        Stage.SharedPanels();
        Stage.Panel<BaBaoFan_ItemPlane>(UIType.BaBaoFanPlane, (go, p) => Stage.LessonPanelButtons(go));
        Stage.Panel<DaYuZhiShuiPlane>(UIType.DaYuZhiShuiPlane, (go, p) => Stage.LessonPanelButtons(go));
        // The lesson's load callback creates a GameObject named after the lesson plus "Ground".
        Stage.Lesson(lesson, () => new GameObject(lesson + "Ground"));
    }

    [Theory]
    [InlineData(3, UIType.BaBaoFanPlane)]
    [InlineData(41, UIType.DaYuZhiShuiPlane)]
    public void ReleaseModeLoadsTheLessonNamedInTheIndexFile(int id, UIType panel)
    {
        Stage.Boot(AppRunModle.Release);
        LessonWithPanels((CoursewareName)id);
        // The id is written as plain decimal text, which Release mode parses when it starts.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "ar_index.txt"), id.ToString());
        Stage.Start(10);

        Assert.Equal(((CoursewareName)id).ToString(), SceneManager.GetActiveScene().name);
        Assert.Single(Stage.Open<MainPlane>());
        // With "(Clone)" stripped, the panel's instance name equals its UIType name.
        Assert.Equal(panel.ToString(), GameManager.Instance.GetUIPlane(panel).name.Replace("(Clone)", ""));
        // The camera controller is enabled once the lesson has loaded.
        Assert.True(CameraController.Instance.enabled);
    }

    [Fact]
    public void ReleaseModeWithAnIndexThatIsNotANumberShowsTheMessageAndLoadsTheDefaultLesson()
    {
        Stage.Boot(AppRunModle.Release);
        LessonWithPanels(CoursewareName.TheChineseDragon);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "ar_index.txt"), "three");
        Stage.Start(1);

        // After a single start step, an index that is not a number shows this exact message text.
        // Ten frames later TheChineseDragon is active.
        Assert.Equal("课件不存在，加载课件失败！", Stage.Open<MessageBox>()[0].GetComponentInChildren<UnityEngine.UI.Text>().text);
        Host.RunFrames(10);
        Assert.Equal("TheChineseDragon", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PackageMaterilModeOpensTheMainPanelAndTheLessonPanel()
    {
        Stage.Boot(AppRunModle.PackageMateril, "3");
        LessonWithPanels(CoursewareName.BaBaoFan);
        Stage.Start(10);

        Assert.Equal("BaBaoFan", SceneManager.GetActiveScene().name);
        Assert.Single(Stage.Open<MainPlane>());
        Assert.Single(Stage.Open<BaBaoFan_ItemPlane>());
        // No load mask is left open after the ten start steps.
        Assert.Empty(Stage.Open<LoadSceneMask>());
    }

    [Theory]
    [InlineData("105", "TheChineseDragon")]
    [InlineData("abc", "TheChineseDragon")]
    [InlineData("-1", "Scene3")]
    public void PackageMaterilModeTakesOnlyKnownIds(string packageId, string scene)
    {
        Stage.Boot(AppRunModle.PackageMateril, packageId);
        LessonWithPanels(CoursewareName.TheChineseDragon);
        Stage.Start(10);

        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DeveloperModeLoadsTheLessonChooser()
    {
        Stage.Boot(AppRunModle.DeveloperMode);
        Stage.Start(2);

        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void MissingBundlesLeadToTheErrorSceneInReleaseAndToSceneFourInPackageMateril()
    {
        // No lesson is registered here, so Release ends at build index 2.
        Stage.Boot(AppRunModle.Release);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "ar_index.txt"), "3");
        Stage.Start(10);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);

        Stage.Boot(AppRunModle.PackageMateril, "3");
        Stage.SharedPanels();
        Stage.Panel<BaBaoFan_ItemPlane>(UIType.BaBaoFanPlane, (go, p) => Stage.LessonPanelButtons(go));
        // PackageMateril without a lesson ends at build index 4, yet MainPlane and the lesson
        // panel still open.
        Stage.Start(10);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        Assert.Single(Stage.Open<MainPlane>());
        Assert.Single(Stage.Open<BaBaoFan_ItemPlane>());
    }
}
