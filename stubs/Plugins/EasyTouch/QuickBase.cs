// Stand-in for EasyTouch's QuickBase: the base of the quick-gesture components.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public abstract class QuickBase : MonoBehaviour
    {
    }
}
