// Stand-in for EasyTouch's Gesture: the finger's state passed to the touch events, with the swipe once it ends.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture : BaseFinger
    {
        public EasyTouch.SwipeDirection swipe;
        public float swipeLength;
        public Vector2 swipeVector;
    }
}
