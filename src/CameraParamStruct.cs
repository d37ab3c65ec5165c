/// <summary>
/// 相机参数：一组TP_Camera的角度、距离、范围与平滑值，ResetCameraToNewParamSet一次换上
/// </summary>
public class CameraParamStruct
{
    /// <summary>
    /// 水平角(绕Y轴)与俯仰角
    /// </summary>
    public float mouseX;
    public float mouseY;
    /// <summary>
    /// 开始时的距离，相机从这里平滑到curDis
    /// </summary>
    public float startDis;
    /// <summary>
    /// The distance the camera settles at. TP_Camera.SetParam clamps it into minDis..maxDis, so
    /// curDis 25 with maxDis 20 becomes 20.
    /// </summary>
    public float curDis;
    public float minDis;
    public float maxDis;
    /// <summary>
    /// These limit mouseX. TP_Camera first brings a value past ±360 back by a whole turn, then
    /// clamps it to these limits.
    /// </summary>
    public float minXLimit;
    public float maxXLimit;
    public float minYLimit;
    public float maxYLimit;
    /// <summary>
    /// 平滑时间(秒)
    /// </summary>
    public float xSmooth;
    public float ySmooth;
    /// <summary>
    /// The SmoothDamp time for easing the distance from startDis toward curDis.
    /// </summary>
    public float distanceSmooth;

    /// <summary>
    /// Takes the values in field order and checks none of them; the limits take effect only when
    /// TP_Camera.SetParam clamps them.
    /// </summary>
    public CameraParamStruct(float mouseX, float mouseY, float startDis, float curDis, float minDis, float maxDis,
        float minXLimit, float maxXLimit, float minYLimit, float maxYLimit,
        float xSmooth, float ySmooth, float distanceSmooth)
    {
        this.mouseX = mouseX;
        this.mouseY = mouseY;
        this.startDis = startDis;
        this.curDis = curDis;
        this.minDis = minDis;
        this.maxDis = maxDis;
        this.minXLimit = minXLimit;
        this.maxXLimit = maxXLimit;
        this.minYLimit = minYLimit;
        this.maxYLimit = maxYLimit;
        this.xSmooth = xSmooth;
        this.ySmooth = ySmooth;
        this.distanceSmooth = distanceSmooth;
    }
}
