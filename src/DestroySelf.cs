/*
 * Manages the lifetime of a pooled effect object. StartEffect restarts a timer that calls Dispose
 * after lifeTime seconds, and Dispose hides the object rather than destroying it.
 * UncheckLoopAndDispose stops looping on the root and child particle systems, then hands the
 * component to ResourceManager.DestroyEffect after a delay.
 */
using UnityEngine;

public class DestroySelf : MonoBehaviour
{
    public int id;
    public float lifeTime = 2f;

    //外部调用启动播放特效
    public void StartEffect()
    {
        //关闭特效自我摧毁方法
        CancelDisposeInvoke();
        //启动特效自我摧毁方法
        Invoke("Dispose", lifeTime);
    }

    //特效消散时间到让特效隐藏
    public void Dispose()
    {
        // Cancelling here covers direct calls, so an earlier scheduled Dispose cannot hide the
        // object again after it is reused.
        CancelDisposeInvoke();
        gameObject.SetActive(false);
    }

    //关闭特效自我销毁方法
    public void CancelDisposeInvoke()
    {
        CancelInvoke("Dispose");
    }

    //移除循环播放特效，并销毁
    public void UncheckLoopAndDispose()
    {
        ParticleSystem rootParticleSys = null;
        ParticleSystem[] fxList = null;

        if (rootParticleSys == null)
        {
            rootParticleSys = transform.GetComponent<ParticleSystem>();
        }

        // One second is the delay used when the object has no root ParticleSystem.
        float useTime = 1;
        if (rootParticleSys != null)
        {
            useTime = rootParticleSys.startLifetime;
            rootParticleSys.loop = false;
        }

        if (fxList == null)
        {
            fxList = transform.GetComponentsInChildren<ParticleSystem>();
        }

        if (fxList != null && fxList.Length > 0)
        {
            for (int i = 0; i < fxList.Length; ++i)
            {
                fxList[i].loop = false;
            }
        }

        // Cancelling first keeps repeated calls from queuing more than one destroy.
        CancelInvoke("CheckLoopAndDispose");
        Invoke("CheckLoopAndDispose", useTime);
    }

    void CheckLoopAndDispose()
    {
        Singleton<ResourceManager>.Instance.DestroyEffect(this);
    }
}
