// Stand-in for DOTween's DOTweenModuleUI (a package not available outside Unity): tweens of uGUI graphics.
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float start = 0f;
            return new Tweener(target, duration, () => start = target.color.a, f =>
            {
                UnityEngine.Color color = target.color;
                color.a = start + (endValue - start) * f;
                target.color = color;
            });
        }
    }
}
