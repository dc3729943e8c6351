// Stand-in for DOTween's tween manager (a package not available outside Unity): a hidden object, kept across scene loads, that
// advances every running tween each frame and drops the finished and killed ones, and those whose target was destroyed.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal sealed class TweenManager : MonoBehaviour
    {
        private static TweenManager runner;
        private static readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (runner == null)
            {
                tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                go.hideFlags = HideFlags.HideAndDontSave;
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenManager>();
            }
            tweens.Add(tween);
        }

        internal static List<Tween> Running(object target)
            => tweens.FindAll(t => !t.nested && t.IsActive && (target == null || ReferenceEquals(t.target, target)));

        private void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.target is Object o && o == null)
                {
                    tween.killed = true;
                }
                if (!tween.nested)
                {
                    tween.Advance(tween.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
                }
            }
            tweens.RemoveAll(t => !t.IsActive);
        }
    }
}
