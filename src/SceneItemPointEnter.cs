using UnityEngine;

/// <summary>
/// Holds the cursor icon that GameManager.SetCursor hands over for scene items.
/// </summary>
public class SceneItemPointEnter
{
    public static Texture2D Texture;
}
