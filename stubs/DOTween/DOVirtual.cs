// Stand-in for DOTween's DOVirtual (a package not available outside Unity): a call after a delay, as a tween.
namespace DG.Tweening
{
    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Tweener tween = new Tweener(null, 0f, null, f => { });
            tween.delay = delay;
            tween.onComplete = callback;
            tween.isIndependentUpdate = ignoreTimeScale;
            return tween;
        }
    }
}
