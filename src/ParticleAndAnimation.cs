/*
 * Context-menu actions that restart every particle system and legacy Animation on this object and
 * its children, inactive ones included, either looping or playing once.
 */
using UnityEngine;

public class ParticleAndAnimation : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	}

    /// <summary>
    /// 循环播放
    /// </summary>
    [ContextMenu("Play Loop")]
    public void PlayLoop()
    {
        // true also collects components on inactive children.
        ParticleSystem[] pss = GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem ps in pss)
        {
            ps.loop = true;
            ps.Play();
        }

        Animation[] anis = GetComponentsInChildren<Animation>(true);
        foreach (Animation ani in anis)
        {
            ani.wrapMode = WrapMode.Loop;
            ani.Play();
        }
    }

    /// <summary>
    /// 播放1次
    /// </summary>
    [ContextMenu("Play Once")]
    public void PlayOnce()
    {
        // Same collection as PlayLoop; only the loop flag and wrap mode differ.
        ParticleSystem[] pss = GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem ps in pss)
        {
            ps.loop = false;
            ps.Play();
        }

        Animation[] anis = GetComponentsInChildren<Animation>(true);
        foreach (Animation ani in anis)
        {
            ani.wrapMode = WrapMode.Once;
            ani.Play();
        }
    }
}
