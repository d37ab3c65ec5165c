/*
 * Plays the capture animation after a screenshot. InIt caches the picture image, its material and
 * the two mask panels only once. InitScreenShotPic puts the texture into that material, calls
 * OnScreenShot(false) on the ScreenShotHidTool found in the parents and moves the masks off
 * screen. It then runs a chain of tweens: the masks close, the picture appears, the masks open,
 * and after ShowTime the picture shrinks toward targetPos. At the end a platform-specific message
 * is shown.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ScreenShotPlane : UIBase
{
    private ScreenShotHidTool screenShotHidTool;
    private GameObject UpPlane;
    private GameObject DownPlane;
    private Image ScreenShotPic;
    private Material PicMaterial;

    [Header("截屏完成图片展示图片")]
    public float ShowTime;
    [Header("截屏完成图片移动完成时间")]
    public float MoveTime;
    public float ScaleTime;
    [Header("截屏时上下面板时间")]
    public float MaskMoveTime;

    public Vector3 UpPos = new Vector3(0f, 1500f, -0.2f);
    public Vector3 DownPos = new Vector3(0f, -1500f, 0.2f);


    private Vector3 TargetPos;

    private bool start;

    public override void InIt(Transform parent)
    {
        // Because of this guard, later calls skip base.InIt, so they neither reparent nor show the
        // panel.
        if (start) return;
        base.InIt(parent);
        ScreenShotPic = transform.Find("root/Pic").GetComponent<Image>();
        PicMaterial = ScreenShotPic.material;
        UpPlane = transform.Find("root/Up").gameObject;
        DownPlane = transform.Find("root/Down").gameObject;
        start = true;
    }

    public void InitScreenShotPic(Texture2D texture2D, Vector3 targetPos)
    {
        // Moves the panel to the front so the masks and picture draw over its sibling panels.
        transform.SetAsLastSibling();
        PicMaterial.mainTexture = texture2D;

        if (screenShotHidTool == null)
        {
            screenShotHidTool = GetComponentInParent<ScreenShotHidTool>();
        }
        screenShotHidTool.OnScreenShot(false);

        UpPlane.transform.localPosition = UpPos;
        DownPlane.transform.localPosition = DownPos;
        StartCoroutine(MoveUpAndDown(targetPos));
    }

    IEnumerator MoveUpAndDown(Vector3 targetPos)
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.snd_photo, AudioType.UI, false);
        // Each mask keeps its own z while meeting at the centre.
        UpPlane.transform.DOLocalMove(new Vector3(0f, 0f, UpPos.z), MaskMoveTime);
        DownPlane.transform.DOLocalMove(new Vector3(0f, 0f, DownPos.z), MaskMoveTime).OnComplete(
           () =>
           {
               // Once the masks meet, the picture is reset to full size just in front of them and
               // shown, and the masks then open again.
               ScreenShotPic.transform.localScale = Vector3.one;
               ScreenShotPic.transform.localPosition = new Vector3(0, 0, -1f);
               ScreenShotPic.enabled = true;
               UpPlane.transform.DOLocalMoveY(1500f, MaskMoveTime);
               DownPlane.transform.DOLocalMoveY(-1500f, MaskMoveTime).OnComplete(
                () =>
                {
                    StartCoroutine(MoveTarget(targetPos));

                });
           });

        // The coroutine ends after one frame; the rest of the sequence is driven by the tween
        // callbacks.
        yield return 0;
    }

    private IEnumerator MoveTarget(Vector3 targetPos)
    {

        yield return new WaitForSeconds(ShowTime);

        // Shrinking and moving run at the same time with separate durations; the picture is hidden
        // only when the move finishes.
        ScreenShotPic.transform.DOScale(Vector3.zero, ScaleTime);
        ScreenShotPic.transform.DOMove(targetPos, MoveTime).OnComplete(
            () =>
            {
                ScreenShotPic.enabled = false;
                // On other platforms the message box is shown with an empty string.
                string msg = string.Empty;
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    msg = "图片已保存至相册";
                }
                else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
                {
                    msg = "已保存图片至D:\\ProgramFiles\\TaldaLioEDU\\我的照片";
                }
                GameManager.Instance.ShowPlane(UIType.MessageBox, msg);
            }
            );
    }


}
