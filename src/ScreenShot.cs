using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// 截屏
/// Takes the photos of MainPlane: captures the screen at the end of the frame, saves the picture
/// and shows it through the ScreenShotPlane, which also brings the hidden panels back.
/// </summary>
public class ScreenShot : MonoBehaviour
{
    /// <summary>
    /// The photo folder, created when missing.
    /// </summary>
    public string GetPath()
    {
        string path = Path.Combine(Application.persistentDataPath, "ScreenShot");
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        return path;
    }

    /// <summary>
    /// targetPos is the world position the picture flies to (the photo button).
    /// </summary>
    public void ScreenCapture(string path, ScreenShotFormat format, Vector3 targetPos)
    {
        StartCoroutine(Capture(path, format, targetPos));
    }

    private IEnumerator Capture(string path, ScreenShotFormat format, Vector3 targetPos)
    {
        // The frame is drawn first, with the panels already hidden by ScreenShotHidTool.
        yield return new WaitForEndOfFrame();
        Texture2D texture = UnityEngine.ScreenCapture.CaptureScreenshotAsTexture();

        byte[] bytes = format == ScreenShotFormat.Png ? texture.EncodeToPNG() : texture.EncodeToJPG();
        string fileName = "IMG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff")
            + (format == ScreenShotFormat.Png ? ".png" : ".jpg");
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        File.WriteAllBytes(Path.Combine(path, fileName), bytes);

        GameManager.Instance.ShowScreenPlane(texture, targetPos);
    }
}
