// Stand-in for DOTween's update loop: a hidden persistent GameObject that ticks every live tween each frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        static readonly List<Tween> tweens = new List<Tween>();

        internal static T Add<T>(T tween) where T : Tween
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            if (instance != this)
                return;
            // Tweens started during this pass (from an OnComplete) begin next frame.
            Tween[] live = tweens.ToArray();
            foreach (Tween tween in live)
            {
                if (!tween.active)
                    continue;
                if (tween.target == null)
                {
                    tween.active = false;
                    continue;
                }
                if (tween.Step(Time.deltaTime))
                    Complete(tween);
            }
            tweens.RemoveAll(t => !t.active);
        }

        internal static void Complete(Tween tween)
        {
            tween.active = false;
            if (tween.onComplete == null)
                return;
            try
            {
                tween.onComplete();
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
