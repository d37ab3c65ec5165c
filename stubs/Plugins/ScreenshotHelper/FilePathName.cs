// Stand-in for Screenshot Helper's FilePathName: saves a texture as a time-stamped image file under persistentDataPath.
using System;
using System.IO;
using UnityEngine;

public class FilePathName
{
    public enum SaveFormat
    {
        PNG,
        JPG
    }

    public FilePathName()
    {
    }

    /// <summary>
    /// Writes the encoded texture to a new file and returns its full path.
    /// </summary>
    public string SaveTextureAs(Texture2D texture, SaveFormat format = SaveFormat.JPG)
    {
        byte[] bytes = format == SaveFormat.JPG ? texture.EncodeToJPG() : texture.EncodeToPNG();
        string extension = format == SaveFormat.JPG ? ".jpg" : ".png";
        string folder = Application.persistentDataPath;
        Directory.CreateDirectory(folder);
        string name = DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
        string path = Path.Combine(folder, name + extension);
        for (int i = 1; File.Exists(path); i++)
            path = Path.Combine(folder, name + "_" + i + extension);
        File.WriteAllBytes(path, bytes);
        return Path.GetFullPath(path);
    }
}
