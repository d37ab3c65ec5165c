// Stand-in for Unity's WebCamTexture/WebCamDevice and the Android bridge (AndroidJavaObject/AndroidJavaClass): no webcam is found here and Java calls do nothing.
using System;

namespace UnityEngine
{
    public struct WebCamDevice
    {
        public string name { get; internal set; }
        public bool isFrontFacing { get; internal set; }
    }

    public class WebCamTexture : Texture
    {
        public string deviceName;
        public int requestedWidth;
        public int requestedHeight;
        public float requestedFPS;

        public WebCamTexture() : this(string.Empty, 0, 0, 0)
        {
        }

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            this.deviceName = deviceName;
            this.requestedWidth = requestedWidth;
            this.requestedHeight = requestedHeight;
            this.requestedFPS = requestedFPS;
            // A webcam texture is 16x16 until frames arrive.
            m_Width = 16;
            m_Height = 16;
        }

        /// <summary>
        /// The webcams found: none here.
        /// </summary>
        public static WebCamDevice[] devices
        {
            get { return new WebCamDevice[0]; }
        }

        public bool isPlaying { get; private set; }
        /// <summary>
        /// These are fixed at 0 and false here, while Unity reports the camera's current rotation
        /// and mirroring.
        /// </summary>
        public int videoRotationAngle { get { return 0; } }
        public bool videoVerticallyMirrored { get { return false; } }

        /// <summary>
        /// Because devices is always empty, isPlaying stays false and every call logs the error,
        /// whereas Unity starts the camera.
        /// </summary>
        public void Play()
        {
            isPlaying = Array.Exists(devices, d => string.IsNullOrEmpty(deviceName) || d.name == deviceName);
            if (!isPlaying)
            {
                Debug.LogError("Cannot start webcam \"" + deviceName + "\": no webcam found");
            }
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        public void Call(string methodName, params object[] args)
        {
        }

        /// <summary>
        /// This always returns the type's default (null, 0 or false), whereas Unity returns the
        /// Java method's result.
        /// </summary>
        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return default(ReturnType);
        }

        public void CallStatic(string methodName, params object[] args)
        {
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return default(FieldType);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
