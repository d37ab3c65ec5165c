/*
 * Picks a courseware, loads its asset bundles from local storage, switches to the scene they
 * contain and then shows that courseware's UI. GetScenesByFile reads an index from a text file
 * whose path Awake sets, falling back to the first enum value, and passes it to InitScenes.
 * InitScenes resets Finish and runs JudgeCoursewareName as a coroutine. That coroutine waits for
 * LoadAssetsAndLoadScene, which loads up to four bundles into ResourcesManager's static fields
 * before loading the bundled scene. Finish then tells JudgeCoursewareName whether that scene load
 * completed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;

public class LoadManager : MonoBehaviour
{
    /// <summary>
    /// Set only by LoadSceneAsync once the bundled scene has loaded. InitScenes clears it so that a
    /// previous success does not carry over to the next load.
    /// </summary>
    private bool Finish = false;
    private string AR_IndexPath;
    private int ScreenWidth = 1920;
    private int ScreenHeight = 1080;

    private void Awake()
    {
        // On Windows the index file is read from the player's data folder. On every other platform
        // it is read from the persistent data folder.
        if (Application.platform == RuntimePlatform.WindowsPlayer
             || Application.platform == RuntimePlatform.WindowsEditor)
        {
            AR_IndexPath = Application.dataPath + "/ar_index.txt";
        }
        else
        {
            AR_IndexPath = Application.persistentDataPath + "/ar_index.txt";
        }

        // Forces full-screen 1920 by 1080 on every platform at startup.
        Screen.SetResolution(ScreenWidth, ScreenHeight, true);
    }

    public void InitScenes(CoursewareName CoursewareName)
    {
        Finish = false;
        StartCoroutine(JudgeCoursewareName(CoursewareName));
    }

    public void GetScenesByFile()
    {
        // This default stays when the file is missing, when its number falls outside 0 to 104, or
        // when the text fails to parse.
        CoursewareName CoursewareName = CoursewareName.TheChineseDragon;
        if (File.Exists(AR_IndexPath))
        {
            string lineString = File.ReadAllText(AR_IndexPath);
            try
            {
                // int.Parse accepts surrounding whitespace such as a trailing newline, but throws
                // on anything else that is not an integer, an empty file included. The catch then
                // shows a message box, yet loading still continues below with the default.
                int select = int.Parse(lineString);
                // Keeps the cast inside 0 to 104. A file containing 7 selects enum value 7, while
                // 105 is ignored and the default stays.
                if (select >= 0 && select < 105)
                {
                    CoursewareName = (CoursewareName)select;
                }
            }
            catch (System.Exception)
            {
                GameManager.Instance.ShowPlane(UIType.MessageBox, "课件不存在，加载课件失败！");
            }
        }
        InitScenes(CoursewareName);
    }

    IEnumerator JudgeCoursewareName(CoursewareName CoursewareName)
    {
        // The enum value's name doubles as the bundle folder name.
        yield return StartCoroutine(LoadAssetsAndLoadScene(CoursewareName.ToString()));
        if (Finish)
        {
            GameManager.Instance.ShowPlane(UIType.MainPlane, "");
            // Each courseware's panel is found by offsetting from UIType.Start, so enum value n
            // opens UIType.Start plus n. The two enums therefore have to stay in matching order.
            GameManager.Instance.ShowPlane((UIType)((int)CoursewareName + (int)UIType.Start), "");
            CameraController.Instance.enabled = true;
            yield break;
        }

        // Reached when the bundled scene did not load. In PackageMateril mode, build index 4 is
        // awaited and the same UI is shown. In other modes, build index 2 starts loading without
        // being awaited.
        if (GameManager.Instance.appRunModle == AppRunModle.PackageMateril)
        {
            yield return SceneManager.LoadSceneAsync(4);
            GameManager.Instance.ShowPlane(UIType.MainPlane, "");
            GameManager.Instance.ShowPlane((UIType)((int)CoursewareName + (int)UIType.Start), "");
            CameraController.Instance.enabled = true;
            yield break;
        }

        SceneManager.LoadSceneAsync(2);
    }
    IEnumerator LoadAssetsAndLoadScene(string CoursewareName)
    {
        string LoadSceneName = "";
        // Bundles are always read from an Android subfolder whatever the running platform, for
        // example persistentDataPath/AssetsBundles/TheChineseDragon/Android/scene.u3d.
        string assetsPath = Application.persistentDataPath + "/AssetsBundles/" + CoursewareName + "/Android";

        string fullPath = assetsPath + "/scene.u3d";
        if (File.Exists(fullPath))         //1、加载场景资源
        {
            var sceneAssets = AssetBundle.LoadFromFileAsync(fullPath);
            yield return sceneAssets;
            AssetBundle scene = sceneAssets.assetBundle;
            // The bundle is kept in a static field, and only the first scene path it lists is
            // used.
            ResourcesManager.SceneAB = scene;
            string[] path = scene.GetAllScenePaths();
            LoadSceneName = path[0];
        }
        else
        {
            Debug.LogError("没有找到AssetsBundle场景资源，加载场景失败！");

            // Only in Release mode does a missing scene bundle jump to build index 2 and stop all
            // of this component's coroutines, including the waiting JudgeCoursewareName. In other
            // modes this coroutine just ends, Finish stays false and JudgeCoursewareName takes its
            // fallback.
            if (GameManager.Instance.appRunModle == AppRunModle.Release)
            {
                SceneManager.LoadScene(2);
                StopAllCoroutines();
            }
            yield break;
        }
        
        fullPath = assetsPath + "/gameobject.u3d";
        if (File.Exists(fullPath))                   //2、加载GameObject资源
        {
            var uiAssets = AssetBundle.LoadFromFileAsync(fullPath);
            yield return uiAssets;
            AssetBundle GameObjectAB = uiAssets.assetBundle;
            ResourcesManager.GameObjectAB = GameObjectAB;
        }
        else
        {
            Debug.Log("没有找到UI资源，加载UI失败！");
            // Unlike the scene bundle, a missing gameobject bundle leads to build index 2 in every
            // mode. All coroutines are stopped, so JudgeCoursewareName never resumes.
            SceneManager.LoadScene(2);
            StopAllCoroutines();
            yield break;
        }
        
        fullPath = assetsPath + "/sound.u3d";
        // The sound and texture bundles are optional. A missing file is only logged, and the
        // matching ResourcesManager field is left unassigned.
        if (File.Exists(fullPath))                   //3、加载音频资源
        {
            var soundAsset = AssetBundle.LoadFromFileAsync(fullPath);
            yield return soundAsset;
            AssetBundle sound = soundAsset.assetBundle;
            ResourcesManager.SoundAB = sound;
        }
        else
        {
            Debug.Log("没有找到声音资源，加在声音失败！");
        }


        fullPath = assetsPath + "/texture.u3d";
        if (File.Exists(fullPath))                  //4、加载textureAssets资源
        {
            var textureAssets = AssetBundle.LoadFromFileAsync(fullPath);
            yield return textureAssets;
            AssetBundle textureAB = textureAssets.assetBundle;
            ResourcesManager.TextrueAB = textureAB;
        }
        else
        {
            Debug.Log("没有找到图片资源，加在图片失败！");
        }

        // Waiting here ensures Finish is already true when JudgeCoursewareName resumes.
        yield return StartCoroutine(LoadSceneAsync(LoadSceneName));
    }
    IEnumerator LoadSceneAsync(string sceneName)
    {
        var asyncOperation = SceneManager.LoadSceneAsync(sceneName);
        yield return asyncOperation;
        Finish = true;
    }
}
