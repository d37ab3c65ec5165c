// Stand-in for EasyTouch's QuickSwipe: raises onSwipeAction when a mouse press ends as a swipe in an allowed direction.
using System;
using UnityEngine;
using UnityEngine.Events;

namespace HedgehogTeam.EasyTouch
{
    public class QuickSwipe : QuickBase
    {
        public enum SwipeDirection
        {
            Vertical,
            Horizontal,
            DiagonalRight,
            DiagonalLeft,
            Up,
            UpRight,
            Right,
            DownRight,
            Down,
            DownLeft,
            Left,
            UpLeft,
            All
        }

        [Serializable]
        public class OnSwipeAction : UnityEvent<Gesture>
        {
        }

        /// <summary>
        /// Pixels a press must travel to count as a swipe.
        /// </summary>
        const float MinSwipeLength = 15f;

        public SwipeDirection swipeDirection = SwipeDirection.All;
        public OnSwipeAction onSwipeAction = new OnSwipeAction();

        bool pressing;
        Vector2 startPosition;
        float pressTime;

        /// <summary>
        /// onSwipeAction is raised only when the press is released. The real QuickSwipe can also
        /// raise it while the swipe is still in progress, depending on its action-triggering
        /// setting.
        /// </summary>
        protected void Update()
        {
            Vector2 position = Input.mousePosition;
            if (Input.GetMouseButtonDown(0))
            {
                pressing = true;
                startPosition = position;
                pressTime = 0f;
            }
            else if (pressing)
                pressTime += Time.deltaTime;
            if (!pressing || !Input.GetMouseButtonUp(0))
                return;

            pressing = false;
            Vector2 vector = position - startPosition;
            float length = Mathf.Sqrt(vector.x * vector.x + vector.y * vector.y);
            if (length <= MinSwipeLength)
                return;
            EasyTouch.SwipeDirection swipe = Direction(vector);
            if (!Allowed(swipe))
                return;
            onSwipeAction.Invoke(new Gesture
            {
                position = position,
                startPosition = startPosition,
                actionTime = pressTime,
                swipe = swipe,
                swipeLength = length,
                swipeVector = vector
            });
        }

        protected void OnDisable()
        {
            pressing = false;
        }

        /// <summary>
        /// The nearest of the eight directions (45 degrees each).
        /// </summary>
        static EasyTouch.SwipeDirection Direction(Vector2 v)
        {
            float angle = MathF.Atan2(v.y, v.x) * 180f / MathF.PI;
            int sector = (int)Math.Round(angle / 45f);
            switch (sector)
            {
                case 0: return EasyTouch.SwipeDirection.Right;
                case 1: return EasyTouch.SwipeDirection.UpRight;
                case 2: return EasyTouch.SwipeDirection.Up;
                case 3: return EasyTouch.SwipeDirection.UpLeft;
                case -1: return EasyTouch.SwipeDirection.DownRight;
                case -2: return EasyTouch.SwipeDirection.Down;
                case -3: return EasyTouch.SwipeDirection.DownLeft;
                default: return EasyTouch.SwipeDirection.Left;
            }
        }

        bool Allowed(EasyTouch.SwipeDirection swipe)
        {
            switch (swipeDirection)
            {
                case SwipeDirection.All:
                    return true;
                case SwipeDirection.Horizontal:
                    return swipe == EasyTouch.SwipeDirection.Left || swipe == EasyTouch.SwipeDirection.Right;
                case SwipeDirection.Vertical:
                    return swipe == EasyTouch.SwipeDirection.Up || swipe == EasyTouch.SwipeDirection.Down;
                case SwipeDirection.DiagonalRight:
                    return swipe == EasyTouch.SwipeDirection.UpRight || swipe == EasyTouch.SwipeDirection.DownLeft;
                case SwipeDirection.DiagonalLeft:
                    return swipe == EasyTouch.SwipeDirection.UpLeft || swipe == EasyTouch.SwipeDirection.DownRight;
                default:
                    return swipe.ToString() == swipeDirection.ToString();
            }
        }
    }
}
