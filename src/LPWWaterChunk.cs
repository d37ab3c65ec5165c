/// <summary>
/// Empty MonoBehaviour with no fields or behaviour of its own.
/// </summary>
public class LPWWaterChunk
    : UnityEngine.MonoBehaviour
{
}
