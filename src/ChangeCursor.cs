using UnityEngine;

/// <summary>
/// Cursor manager added by GameManager.SetCursor, which nothing calls; it has no behaviour.
/// </summary>
public class ChangeCursor : MonoBehaviour
{
}
