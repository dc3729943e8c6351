// Stand-in for DOTween's TweenExtensions (a package not available outside Unity): control and state of a tween.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            t.playing = true;
            return t;
        }

        public static bool IsPlaying(this Tween t) => t.IsActive && t.playing;
    }
}
