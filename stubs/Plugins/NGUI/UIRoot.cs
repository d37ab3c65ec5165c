// Stand-in for NGUI's UIRoot: the UI root's design height.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
}
