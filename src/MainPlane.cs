/*
 * Drives the top-bar panel. Awake prepares a ScreenShot component and its save path, and Start
 * wires the photo, camera-switch, exit and music buttons found under fixed child paths. A photo
 * click notifies ScreenShotHidTool, captures a JPG to ScreenShotPath and blocks further photos for
 * two seconds. The music button toggles GameManager's audio and swaps between the closed and open
 * icons.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(ScreenShot))]
public class MainPlane : UIBase
{
    ItemButton PhotoButton;
    ItemButton BGMButton;
    ItemButton ChangeCameraButton;
    Image BGMImage;
 
    ScreenShot ScreenShot;
    Sprite[] BGMSprites = new Sprite[2];
    public string ScreenShotPath = string.Empty;
    bool CanPhoto = true;
    ScreenShotHidTool ScreenShotHidTool;

    public Text Text;
    public MainPlane() : base()
    {
        
    }
    protected override void Awake()
    {
        // Text is assigned in the Inspector and is cleared here before base.Awake runs.
        Text.text = string.Empty;
        base.Awake();
        ScreenShot = transform.GetComponent<ScreenShot>();
        // RequireComponent normally adds ScreenShot already, but Awake still adds one if it is
        // missing so that GetPath below has a component to call.
        if (ScreenShot==null)
        {
             ScreenShot=gameObject.AddComponent<ScreenShot>();
        }
        ScreenShotPath = ScreenShot.GetPath();
    }
    protected override void Start()
    {
        PhotoButton = transform.Find("root/Button/UpRightButton/PhotoButton").GetComponentInChildren<ItemButton>();
        PhotoButton.AddListener(OnPhotoButtonClick);

        ChangeCameraButton = transform.Find("root/Button/UpRightButton/ChangeCameraButton").GetComponentInChildren<ItemButton>();
        ChangeCameraButton.AddListener(OnChangeCameraButtonClick);

        transform.Find("root/Button/UpLeftButton/EixtButton").GetComponentInChildren<ItemButton>().AddListener(OnEixtButtonClick);
        BGMButton = transform.Find("root/Button/UpRightButton/BGMButton").GetComponentInChildren<ItemButton>();
        BGMButton.AddListener(OnBGMButtonClick);
        BGMImage = BGMButton.GetComponent<Image>();
        BGMSprites[0] = Resources.Load<Sprite>("UISprite/BGMClose");
        BGMSprites[1] = Resources.Load<Sprite>("UISprite/BGMOpen");
        base.Start();
    }

    public override void Show()
    {
        base.Show();
    }
    public override void Eixt()
    {
        base.Eixt();
    }
    public override void InIt(Transform parent)
    {
        base.InIt(parent);
    }
    void OnEixtButtonClick()
    {
        // Screenshot data is cleared and an exit sound is played before the application quits.
        ScreenshotHelper.iClear();
        GameManager.Instance.PlaySound(SoundTypeEnum.snd_system, AudioType.UI, false, 1f);
        Application.Quit();
       
    }
    void OnPhotoButtonClick()
    {
        if (!CanPhoto)
            return;

        // CanPhoto stays false for two seconds, so a second click within that time returns at once
        // until ReSetPhoto sets it back.
        CanPhoto = false;
        Invoke("ReSetPhoto", 2f);
        if (ScreenShotHidTool==null)
        {
            // ScreenShotHidTool is looked up among the parents on the first photo and reused
            // afterwards.
            ScreenShotHidTool = GetComponentInParent<ScreenShotHidTool>();
            
        }
        ScreenShotHidTool.OnScreenShot(true);
        // The capture is given the photo button's world position.
        ScreenShot.ScreenCapture(ScreenShotPath, ScreenShotFormat.Jpg, PhotoButton.transform.position);

    }
    void ReSetPhoto()
    {
        CanPhoto = true;
    }
    void OnChangeCameraButtonClick()
    {
        if (CameraRenderer.PhotoCameraInstance)
        {
            CameraRenderer.PhotoCameraInstance.ChangeCamera();
            Debug.Log("转换");
        }
        else
        {
            Debug.Log("转换失败");
        }
    }

    void ResetPhotoButton()
    {
        PhotoButton.SetInteractable(true);
    }
    public bool BGMStop
    {
        get; private set;
    }
    public void OnBGMButtonClick()
    {
        // The new flag goes to StopAudio; when it is true the BGMClose sprite is shown, otherwise
        // BGMOpen.
        BGMStop = !BGMStop;
        GameManager.Instance.StopAudio(BGMStop);
        if (BGMStop)
        {
            BGMImage.sprite = BGMSprites[0];
        }
        else
        {
            BGMImage.sprite = BGMSprites[1];
        }
    }


    void CaptureScreenCallBack(Texture2D texture2D)
    {
        // The texture is saved as a JPG, and its path is then passed to a method on the current
        // Android activity.
        string imgPath = new FilePathName().SaveTextureAs(texture2D, FilePathName.SaveFormat.JPG);
        // The message shows a fixed text; the album gets the saved path.
        GameManager.Instance.ShowPlane(UIType.MessageBox, "已保存图片至D:\\ProgramFiles\\TaldaLioEDU\\我的照片");

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            jo.Call("updateAblum", imgPath);
       
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        BGMSprites[0] = null;
        BGMSprites[1] = null;
    }
}
