// Stand-in for DOTween's TweenExtensions: control of a running tween.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        /// <summary>
        /// Stops the tween; with complete it first jumps to the end and runs OnComplete. A tween
        /// that has ended is left alone.
        /// </summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (!t.active)
                return;
            if (complete && t.target != null)
            {
                t.Finish();
                TweenRunner.Complete(t);
            }
            t.active = false;
        }
    }
}
