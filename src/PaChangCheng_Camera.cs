/*
 * Turns off the TP_Camera component and snaps the camera to MoveTrans at start. Each frame it then
 * aims at LookAtTrans and, in LateUpdate, eases toward MoveTrans with SmoothDamp, so it follows
 * the target after the target has moved that frame. The start pose is recorded so OnReset can
 * restore it.
 */
using UnityEngine;

public class PaChangCheng_Camera : MonoBehaviour
{
    public Transform LookAtTrans;

    public Transform MoveTrans;
    public float smoothTime;  //平滑
    private Vector3 velocity;
    Vector3 startPos;
    private Quaternion startRotation;

    private void Start()
    {
        this.GetComponent<TP_Camera>().enabled = false;

        transform.position = MoveTrans.position;
        // startPos is read after the snap, so it is MoveTrans's position at start rather than
        // where the camera was placed.
        startPos = this.transform.position;
        startRotation = transform.rotation;
    }

    // Update is called once per frame
    private void Update()
    {
        if (LookAtTrans)
        {
            transform.LookAt(LookAtTrans);
        }
    }

    //相机跟随

    private void LateUpdate()
    {
        if (MoveTrans)
        {
            //平滑过渡
            //Vector3.SmoothDamp(vector3 current(起始位置),vector3 target(目标位置),vector3 currentVelocity(速度),float smoothTime(时间)
            //velocity  引用参数
            transform.position = Vector3.SmoothDamp(transform.position, MoveTrans.transform.position, ref velocity, smoothTime);
        }
    }

    public void OnReset()
    {
        transform.position = startPos;
        transform.rotation = startRotation;
    }
}
