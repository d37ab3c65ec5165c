using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>InitGameManagerData in a lesson scene: it hands lookTarget, camera and lesson to GameManager and creates the lesson's IteManager.</summary>
public class InitGameManagerDataTests
{
    [Fact]
    public void ALessonThreeSceneGivesGameManagerABaBaoFanManagerHoldingTheSceneItems()
    {
        Stage.Boot(AppRunModle.PackageMateril, "3");
        Stage.SharedPanels();
        Stage.Panel<BaBaoFan_ItemPlane>(UIType.BaBaoFanPlane, (go, p) =>
        {
            Stage.LessonPanelButtons(go);
            Stage.Button(go, "root/Button/DownLeftButton/Rice", typeof(BaBaoFan_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, "root/Button/DownLeftButton/Lotus", typeof(BaBaoFan_ItemButton), ButtonType.Type2Button);
        });
        InitGameManagerData scene = null;
        BaBaoFan_Item[] items = null;
        Stage.Lesson(CoursewareName.BaBaoFan, () => scene = Stage.LessonScene(CoursewareName.BaBaoFan, lookTarget => items = new[]
        {
            Stage.SceneItem<BaBaoFan_Item>(lookTarget, "BaBaoFan/Rice", ButtonType.Type1Button),
            Stage.SceneItem<BaBaoFan_Item>(lookTarget, "BaBaoFan/Lotus", ButtonType.Type2Button),
        }));
        Stage.Start(10);

        Assert.Same(scene.lookTarget, GameManager.Instance.lookTarget);
        Assert.Same(scene.d3Camera, GameManager.Instance.d3Camera);
        Assert.Equal(CoursewareName.BaBaoFan, GameManager.Instance.CoursewareName);
        Assert.Same(scene.d3Camera.GetComponent<TP_Camera>(), CameraController.Instance.tpCameraScript);

        // The manager is reached as the program reaches it: the panel's reset (GameManager.OnReset; the button is
        // hidden here, as the prefab's ShowResetButton is not set) hides every item it holds, and an ingredient
        // button (GameManager.OnButtonClick) shows the item of its type and plays its narration.
        BaBaoFan_ItemPlane plane = Stage.Open<BaBaoFan_ItemPlane>()[0];
        Transform buttons = plane.transform.Find("root/Button/DownLeftButton");
        buttons.Find("ReSetButton").GetComponent<Button>().onClick.Invoke();
        Assert.All(items, item => Assert.False(item.gameObject.activeSelf));

        Click(buttons.Find("Rice"));
        Assert.True(items[0].gameObject.activeSelf);
        Assert.False(items[1].gameObject.activeSelf);
        Host.RunFrames(2);
        Assert.Contains(Array.FindAll(UnityEngine.Object.FindObjectsOfType<AudioSource>(), a => a.isPlaying), a => a.clip.name.StartsWith("Glutinousrice"));

        Assert.True(Host.RunUntil(() => !plane.ButtonAudioSourceIsPlaying()));
        Click(buttons.Find("Lotus"));
        Assert.True(items[1].gameObject.activeSelf);
    }

    static void Click(Transform button)
    {
        button.GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
    }
}
