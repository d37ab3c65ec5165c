// Stand-in for Unity's Camera: nothing is rendered; the screen/world conversions come from the transform, the field of view or orthographic size, and the screen size.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Vertical field of view in degrees.
        /// </summary>
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float depth;
        public int cullingMask = -1;
        public Color backgroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
        public RenderTexture targetTexture;

        /// <summary>
        /// The first enabled camera of an active object tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in Object.FindObjectsOfType<Camera>())
                {
                    if (camera.isActiveAndEnabled && camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> cameras = new List<Camera>();
                foreach (Camera camera in Object.FindObjectsOfType<Camera>())
                {
                    if (camera.isActiveAndEnabled)
                    {
                        cameras.Add(camera);
                    }
                }
                return cameras.ToArray();
            }
        }

        public int pixelWidth
        {
            get { return targetTexture != null ? targetTexture.width : Screen.width; }
        }

        public int pixelHeight
        {
            get { return targetTexture != null ? targetTexture.height : Screen.height; }
        }

        public float aspect
        {
            get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; }
        }

        // Half the view's height and width at one unit in front of the camera (perspective), or
        // half the view's height and width (orthographic).
        Vector2 HalfExtent()
        {
            float halfHeight = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(halfHeight * aspect, halfHeight);
        }

        // The screen point in -1..1 across the view.
        Vector2 Normalized(Vector3 screen)
        {
            return new Vector2(screen.x / pixelWidth * 2f - 1f, screen.y / pixelHeight * 2f - 1f);
        }

        /// <summary>
        /// The ray from the near plane through the screen point.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector2 n = Normalized(pos);
            Vector2 half = HalfExtent();
            Quaternion rotation = transform.rotation;
            if (orthographic)
            {
                Vector3 origin = transform.position + rotation * new Vector3(n.x * half.x, n.y * half.y, nearClipPlane);
                return new Ray(origin, rotation * Vector3.forward);
            }
            Vector3 local = new Vector3(n.x * half.x, n.y * half.y, 1f);
            return new Ray(transform.position + rotation * (local * nearClipPlane), rotation * local);
        }

        /// <summary>
        /// The world point under a screen point, position.z units in front of the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 n = Normalized(position);
            Vector2 half = HalfExtent();
            float scale = orthographic ? 1f : position.z;
            Vector3 local = new Vector3(n.x * half.x * scale, n.y * half.y * scale, position.z);
            return transform.position + transform.rotation * local;
        }

        /// <summary>
        /// The screen point of a world point, with z its distance in front of the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfExtent();
            float scale = orthographic ? 1f : local.z;
            float nx = local.x / (half.x * scale);
            float ny = local.y / (half.y * scale);
            return new Vector3((nx + 1f) * 0.5f * pixelWidth, (ny + 1f) * 0.5f * pixelHeight, local.z);
        }
    }
}
