// Stand-in for EasyTouch: static touch events raised from the mouse by a hidden persistent runner created on first subscription.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class EasyTouch : MonoBehaviour
    {
        public delegate void TouchStartHandler(Gesture gesture);
        public delegate void TouchDownHandler(Gesture gesture);
        public delegate void TouchUpHandler(Gesture gesture);

        public enum SwipeDirection
        {
            None,
            Left,
            Right,
            Up,
            Down,
            UpLeft,
            UpRight,
            DownLeft,
            DownRight,
            Other,
            All
        }

        static EasyTouch instance;
        static TouchStartHandler touchStart;
        static TouchDownHandler touchDown;
        static TouchUpHandler touchUp;

        /// <summary>
        /// The frame the left button goes down.
        /// </summary>
        public static event TouchStartHandler On_TouchStart
        {
            add { Run(); touchStart += value; }
            remove { touchStart -= value; }
        }

        /// <summary>
        /// Every frame the left button is held, the first included.
        /// </summary>
        public static event TouchDownHandler On_TouchDown
        {
            add { Run(); touchDown += value; }
            remove { touchDown -= value; }
        }

        /// <summary>
        /// The frame the left button comes up.
        /// </summary>
        public static event TouchUpHandler On_TouchUp
        {
            add { Run(); touchUp += value; }
            remove { touchUp -= value; }
        }

        Vector2 startPosition;
        Vector2 lastPosition;
        float actionTime;

        static void Run()
        {
            if (instance != null)
                return;
            GameObject go = new GameObject("EasyTouch");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<EasyTouch>();
        }

        void Update()
        {
            if (instance != this)
                return;
            Vector2 position = Input.mousePosition;
            if (Input.GetMouseButtonDown(0))
            {
                startPosition = position;
                lastPosition = position;
                actionTime = 0f;
                if (touchStart != null)
                    touchStart(Current(position));
            }
            else if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
                actionTime += Time.deltaTime;

            if (Input.GetMouseButton(0) && touchDown != null)
                touchDown(Current(position));
            if (Input.GetMouseButtonUp(0) && touchUp != null)
                touchUp(Current(position));
            lastPosition = position;
        }

        Gesture Current(Vector2 position)
        {
            Gesture gesture = new Gesture
            {
                position = position,
                startPosition = startPosition,
                deltaPosition = position - lastPosition,
                actionTime = actionTime
            };
            Camera camera = Camera.main;
            RaycastHit hit;
            // This stub picks with one 3D physics raycast from Camera.main against every layer.
            // EasyTouch picks with its own configured cameras and pickable layers instead.
            if (camera != null && Physics.Raycast(camera.ScreenPointToRay(position), out hit, float.PositiveInfinity, -1))
                gesture.pickedObject = hit.transform.gameObject;
            return gesture;
        }
    }
}
