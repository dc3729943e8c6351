/*
 * Reads and drives the current state of a Mecanim Animator on one layer, which defaults to layer
 * 0. The timing helpers combine the current state's normalized time with the length of its clip.
 * GetTime multiplies the clip length by the fractional normalized time, and SetTime divides
 * seconds by that length before calling Play.
 */
#region

using System;
using System.Linq;
using UnityEngine;

#endregion

namespace Qualetro
{
    public static class AnimatorExtension
    {
        /// <summary>
        /// Prefixed to a bare state name so that IsName matches the full path; only states directly
        /// inside a layer called Base Layer can match.
        /// </summary>
        private const string BASE_LAYER_NAME = "Base Layer.";

        public static bool HasParameter(this Animator animator, string name)
        {
            return animator.parameters.Any(p => p.name == name);
        }

        public static AnimatorStateInfo GetFocusStateInfo(this Animator animator, int layerIndex = 0)
        {
            return animator.GetCurrentAnimatorStateInfo(layerIndex);
        }

        public static AnimatorClipInfo[] GetFocusClipInfo(this Animator animator, int layerIndex = 0)
        {
            return animator.GetCurrentAnimatorClipInfo(layerIndex);
        }

        /// <summary>
        /// The integer part of normalized time counts completed loops, so a looping state reports
        /// false once its first cycle ends.
        /// </summary>
        public static bool IsPlaying(this Animator animator, int layerIndex = 0)
        {
            return animator.GetFocusStateInfo(layerIndex).normalizedTime < 1f;
        }

        public static bool IsPlaying(this Animator animator, string stateName, int layerIndex = 0)
        {
            var stateInfo = animator.GetCurrentAnimatorStateInfo(layerIndex);
            return stateInfo.IsName(BASE_LAYER_NAME + stateName) && stateInfo.normalizedTime < 1f;
        }

        public static bool IsPlaying(this Animator animator, int fullPathHash, int layerIndex = 0)
        {
            var stateInfo = animator.GetCurrentAnimatorStateInfo(layerIndex);
            return stateInfo.fullPathHash == fullPathHash && stateInfo.normalizedTime < 1f;
        }

        public static float GetAnimatorStateLength(this Animator animator, int layerIndex = 0)
        {
            var animatorState = animator.GetFocusStateInfo(layerIndex);
            return animatorState.length;
        }

        public static float GetAnimationClipLengh(this Animator animator, int layerIndex = 0)
        {
            // Takes the first clip of the current state; with no clips, the array access throws.
            return animator.GetFocusClipInfo(layerIndex)[0].clip.length;
        }

        public static float GetAnimationClipLengh(this Animator animator, string clipName, int layerIndex = 0)
        {
            foreach (var clipInfo in animator.GetFocusClipInfo(layerIndex))
                if (clipInfo.clip.name.Equals(clipName))
                    return clipInfo.clip.length;
            // NaN, not an exception, signals that no current clip has the given name.
            return float.NaN;
        }

        public static float GetNormalizedTime(this Animator animator, int layerIndex = 0)
        {
            var current = animator.GetFocusStateInfo(layerIndex);
            // Keeps only the fraction of the cycle: 2.25 becomes 0.25.
            return current.normalizedTime % 1f;
        }

        public static float GetNormalizedTime(this Animator animator, int fullPathHash, int layerIndex = 0)
        {
            var current = animator.GetFocusStateInfo(layerIndex);
            if (current.fullPathHash == fullPathHash)
                return current.normalizedTime % 1f;
            // 0 comes back both when another state is current and when the matching state is at
            // the start of a cycle.
            return 0;
        }

        public static float GetTime(this Animator animator, int layerIndex = 0)
        {
            var clipLength = animator.GetAnimationClipLengh(layerIndex);
            var normalizedTime = animator.GetNormalizedTime(layerIndex);
            // A 2-second clip at normalized time 1.5 gives 0.5 × 2 = 1 second.
            var animTime = clipLength * normalizedTime;
            return animTime;
        }

        public static void SetTime(this Animator animator, float time, int layerIndex = 0)
        {
            // Seconds become a normalized time using the layer-0 clip length: 1 second of a
            // 4-second clip plays at 0.25.
            animator.Play(0, -1, time / animator.GetAnimationClipLengh());
        }
    }
}
