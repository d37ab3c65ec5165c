using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The one persistent camera input of the program, made in the boot scene. A drag with the left
/// mouse button turns the lesson's TP_Camera, the wheel and the zoom buttons move it in and out,
/// and a tap on the 3-D scene is raycast from the lesson camera and sent to
/// GameManager.OnItemClick. LoadManager enables it once a lesson is loaded; the lesson's
/// InitGameManagerData disables it when the scene closes.
/// </summary>
public class CameraController : MonoBehaviour
{
    public static CameraController Instance;

    /// <summary>
    /// The lesson camera's orbit, set by InitGameManagerData.
    /// </summary>
    public TP_Camera tpCameraScript;

    [Header("拖动时每像素旋转的角度")]
    public float xSpeed = 0.3f;
    public float ySpeed = 0.3f;
    [Header("滚轮每格缩放的距离")]
    public float wheelSpeed = 1f;
    [Header("按下后移动不超过这些像素算点击")]
    public float tapThreshold = 10f;

    /// <summary>
    /// While locked, drags, the wheel and the zoom buttons leave the camera where it is; taps still
    /// reach the lesson.
    /// </summary>
    bool isLock;
    bool pressed;
    bool dragging;
    bool pressOverUI;
    Vector3 pressPosition;
    Vector3 lastPosition;

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDisable()
    {
        pressed = false;
        dragging = false;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    void Update()
    {
        Vector3 mouse = Input.mousePosition;
        if (Input.GetMouseButtonDown(0))
        {
            pressed = true;
            dragging = false;
            pressOverUI = IsPointerOverUI();
            pressPosition = mouse;
            lastPosition = mouse;
        }
        else if (pressed && Input.GetMouseButton(0))
        {
            if (!dragging && (mouse - pressPosition).magnitude > tapThreshold)
            {
                dragging = true;
            }
            if (dragging && !pressOverUI && CanMove())
            {
                // Dragging right turns the orbit to the right; dragging up lowers the camera.
                tpCameraScript.Rotate((mouse.x - lastPosition.x) * xSpeed, -(mouse.y - lastPosition.y) * ySpeed);
            }
            // Until it is a drag, lastPosition stays at the press, so a drag turns by its whole way.
            if (dragging)
                lastPosition = mouse;
        }
        // A press and release in the same frame is a tap too.
        if (pressed && Input.GetMouseButtonUp(0))
        {
            pressed = false;
            if (!dragging && !pressOverUI && !IsPointerOverUI())
            {
                OnTap(mouse);
            }
        }

        float wheel = Input.mouseScrollDelta.y;
        if (wheel != 0 && CanMove() && !IsPointerOverUI())
        {
            tpCameraScript.Zoom(wheel * wheelSpeed);
        }
    }

    bool CanMove()
    {
        return !isLock && tpCameraScript != null && tpCameraScript.enabled;
    }

    bool IsPointerOverUI()
    {
        return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
    }

    /// <summary>
    /// Raycasts from the lesson camera (else the main camera) through the tapped point. A hit
    /// reaches the lesson as true with the hit, a miss as false with an empty hit.
    /// </summary>
    void OnTap(Vector3 screenPosition)
    {
        if (GameManager.Instance == null)
            return;
        Camera cam = GameManager.Instance.d3Camera ? GameManager.Instance.d3Camera : Camera.main;
        if (cam == null)
            return;
        RaycastHit hit;
        bool isHit = Physics.Raycast(cam.ScreenPointToRay(screenPosition), out hit, Mathf.Infinity, Physics.DefaultRaycastLayers);
        GameManager.Instance.OnItemClick(isHit, isHit ? hit : new RaycastHit());
    }

    /// <summary>
    /// 锁定相机的旋转和缩放
    /// </summary>
    public void LockCameraRotateAndScale(bool isLock)
    {
        this.isLock = isLock;
    }

    /// <summary>
    /// 按固定步长拉近(正)或拉远(负)相机，不超出距离范围；锁定时不动
    /// </summary>
    public void CameraFixedInOut(float step)
    {
        if (CanMove())
        {
            tpCameraScript.Zoom(step);
        }
    }

    /// <summary>
    /// 按方式改变相机的目标
    /// </summary>
    public void ChangeTarget(Transform target, ChangeTargetTypeEnum type)
    {
        if (tpCameraScript == null)
            return;
        switch (type)
        {
            case ChangeTargetTypeEnum.None:
                // Not set: only the target changes; the camera keeps its current way of moving.
                tpCameraScript.target = target;
                break;
            case ChangeTargetTypeEnum.CameraGotoTargetPosition:
                if (target)
                {
                    tpCameraScript.GotoTargetPosition(target);
                }
                break;
            case ChangeTargetTypeEnum.ChangeTargetImmediately:
                tpCameraScript.SetTarget(target);
                tpCameraScript.Snap();
                break;
            case ChangeTargetTypeEnum.ToBeChildrenOfTarget:
                if (target)
                {
                    tpCameraScript.BeChildOfTarget(target);
                }
                break;
            case ChangeTargetTypeEnum.ChangeTargetImmediatelyWithITween:
                tpCameraScript.SetTarget(target);
                tpCameraScript.MoveToOrbit();
                break;
            case ChangeTargetTypeEnum.OperateObject:
                tpCameraScript.SetTarget(target);
                break;
        }
    }

    /// <summary>
    /// 换上一组新的相机参数
    /// </summary>
    public void ResetCameraToNewParamSet(CameraParamStruct param)
    {
        if (tpCameraScript != null && param != null)
        {
            tpCameraScript.SetParam(param);
        }
    }
}
