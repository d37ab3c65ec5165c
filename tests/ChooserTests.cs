/*
 * Drives the lesson chooser and the error scene through the test host: each test boots a run mode,
 * registers the panels and build scenes it needs, starts, then checks the dropdown, the Start
 * button, the active scene and the open panels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The lesson chooser (build scene 1 in DeveloperMode) and the error scene (build scene 2).</summary>
public class ChooserTests
{
    [Fact]
    public void ChoosingALessonAndPressingStartLoadsIt()
    {
        Stage.Boot(AppRunModle.DeveloperMode);
        Stage.SharedPanels();
        Stage.Panel<SMG1_ItemPlane>(UIType.SiMaGuang1Plane, (go, p) => Stage.LessonPanelButtons(go));
        Stage.Lesson(CoursewareName.SiMaGuang1, () => new GameObject("Ground"));
        Dropdown dropdown = null;
        Button start = null;
        Host.RegisterScene(1, "SelectTheCourseware", () =>
        {
            GameObject chooser = new GameObject("Chooser", typeof(RectTransform));
            dropdown = Stage.Node(chooser, "Dropdown", typeof(Image), typeof(Dropdown)).GetComponent<Dropdown>();
            start = Stage.Button(chooser, "Button/StartButton").GetComponent<Button>();
            // Start is switched off here so that its turning on for option 10 can only come from
            // the chooser itself.
            start.interactable = false;
            chooser.AddComponent<SelectTheCourseware>();
        });
        Stage.Start(3);

        Assert.Equal(105, dropdown.options.Count);
        Assert.Equal(GameManager.Instance.GameDataManager.CoursewareName[10], dropdown.options[10].text);
        dropdown.value = 10;
        Assert.True(start.interactable);
        dropdown.value = 0;
        Assert.False(start.interactable);
        dropdown.value = (int)CoursewareName.SiMaGuang1;
        start.onClick.Invoke();
        // After Start has been pressed, another choice is expected to leave the button off, unlike
        // option 10 earlier.
        dropdown.value = 11;
        Assert.False(start.interactable);
        // Scene loading spans frames, so ten run before the active scene is checked.
        Host.RunFrames(10);

        Assert.Equal("SiMaGuang1", SceneManager.GetActiveScene().name);
        Assert.Single(Stage.Open<SMG1_ItemPlane>());
    }

    [Fact]
    public void TheErrorSceneOpensTheMainPanelAndItsMessage()
    {
        Stage.Boot(AppRunModle.Release);
        Stage.SharedPanels();
        Host.RegisterScene(2, "ErrorScene", () => new GameObject("Error").AddComponent<ErrorScene>());
        Stage.Start(10);

        Assert.Single(Stage.Open<MainPlane>());
        // The message text is compared exactly, so any change to its wording breaks this test.
        Assert.Equal("资源丢失，加载课件失败！", Stage.Open<MessageBox>()[0].GetComponentInChildren<Text>().text);
    }
}
