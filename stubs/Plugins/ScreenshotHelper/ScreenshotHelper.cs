// Stand-in for Screenshot Helper's ScreenshotHelper: it keeps no textures or callbacks here, so clearing has nothing to drop.
using UnityEngine;

public class ScreenshotHelper : MonoBehaviour
{
    public static void iClear(bool clearCallback = true, bool clearTextures = true)
    {
    }
}
