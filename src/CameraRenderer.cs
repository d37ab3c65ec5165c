/*
 * Shows a live webcam feed as the main texture of this object's MeshRenderer, picking a device at
 * start and letting callers switch devices later. Awake keeps the first instance in the static
 * PhotoCameraInstance and destroys later copies. Start saves the local scale, then SetCamera reads
 * the device list, takes an index from a saved file, mirrors the object for a front-facing device
 * and starts playback. Every ChangeCamera overload ends in RunCamera, which stops and destroys the
 * previous texture before creating the next.
 */
using System.IO;
using UnityEngine;

public class CameraRenderer : MonoBehaviour
{
    public string deviceName;
    private WebCamTexture webCam;
    private int index;
    private Vector3 scale;
    private WebCamDevice[] devices;
    string path = "D:\\Program Files\\lorreria\\Camera\\UVC1_index.txt";

    [Header("相机设置，宽高比和帧率")]
    public Vector3Int CameraParameter = new Vector3Int(1920, 1080, 15);

    public static CameraRenderer PhotoCameraInstance { get; private set; }

    private void Awake()
    {
        if (PhotoCameraInstance != null)
        {
            // The return stops a duplicate from overwriting the static instance.
            DestroyImmediate(gameObject);
            return;
        }

        PhotoCameraInstance = this;
    }

    void Start()
    {
        // Saved before AndroidCamera negates x, which writes this copy back to the transform.
        scale = transform.localScale;
        SetCamera();
      
    }

    private void SetCamera()
    {
        devices = WebCamTexture.devices;
        if (devices == null || devices.Length <= 0)
            return;
        GetCameraIndex();
        // The mirror is applied once here; ChangeCamera does not reapply it for the newly chosen
        // device.
        AndroidCamera();
        RunCamera(index, CameraParameter);
    }

    void IphoneCamera()
    {
        if (!devices[index].isFrontFacing)
        {
            scale.y *= -1;
        }
        transform.localScale = scale;
    }

    void AndroidCamera()
    {
        if (devices[index].isFrontFacing)
        {
            scale.x *= -1;
        }
        transform.localScale = scale;
    }

    void GetCameraIndex()
    {
        // Replaces the field's initial value, so the file is always looked for under
        // persistentDataPath.
        path = Application.persistentDataPath + "/UVC1_index.txt";
        if (devices.Length > 1)
        {
            if (File.Exists(path))
            {
                string str = File.ReadAllText(path);
                try
                {
                    index = int.Parse(str);
                }
                catch (System.Exception)
                {
                    Debug.LogError("相机索引数据" + str + "无法转型为数字");
                    // Example: with 3 devices, unparsable text gives index 2, the last device.
                    index = devices.Length - 1;
                    
                }
                // Example: a file holding "5" with 3 devices parses fine but fails here, so index
                // becomes 2.
                if (index < 0 || index >= devices.Length)
                {
                    Debug.LogError("相机索引超出数组范围 index：" + index);
                    index = devices.Length - 1;
                }
            }
            else
            {
                index = devices.Length - 1;
            }
        }
        else
        {
            index = 0;
        }

    }

    void PhoneCamera()
    {

    }

    public void ChangeCamera()
    {
        if (devices == null || devices.Length <= 0)
            return;
        index++;
        // Wraps around: with 3 devices, index 2 becomes 3 and then 0.
        index %= devices.Length;
        ChangeCamera(index, CameraParameter);
    }

    public void ChangeCamera(int index, int width, int height, int fps)
    {
        if (index > devices.Length - 1)
        {
            return;
        }

        Vector3Int cameraParameter = new Vector3Int(width, height, fps);

        ChangeCamera(index, cameraParameter);
    }

    private void ChangeCamera(int index, Vector3Int cameraParameter)
    {
        RunCamera(index, cameraParameter);
    }

    private void RunCamera(int index, Vector3Int parameter)
    {
        if (webCam != null)
        {
            if (webCam.isPlaying)
                webCam.Stop();
            Destroy(webCam);
        }
        // Keeps the public deviceName in step with the device now playing.
        deviceName = devices[index].name;
        webCam = new WebCamTexture(deviceName, parameter.x, parameter.y, parameter.z);
        GetComponent<MeshRenderer>().material.mainTexture = webCam;
        webCam.Play();
    }
    private void OnDestroy()
    {
        if (webCam != null)
        {
            webCam.Stop();
        }
    }
}
