// Stand-in for EasyTouch's BaseFinger: where a finger (here the mouse) is and what it touched.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class BaseFinger
    {
        public int fingerIndex;
        public Vector2 position;
        public Vector2 startPosition;
        public Vector2 deltaPosition;
        /// <summary>
        /// Seconds since the press began.
        /// </summary>
        public float actionTime;
        public GameObject pickedObject;
    }
}
