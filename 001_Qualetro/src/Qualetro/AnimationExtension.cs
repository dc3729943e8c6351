/*
 * Reads progress of legacy Animation states and sets their speed, pauses them, or plays them
 * forward or backward. Overloads without a name work on a state named "play", except GetProgress,
 * which uses the default clip. Overloads with a name work on that state, and the
 * AnimationEndListener overloads pass the call on to its targetAnimation.
 */
#region

using System.Collections.Generic;
using UnityEngine;

#endregion

namespace Qualetro
{
    public static class AnimationExtension
    {
        /// <summary>
        /// Enumerating an Animation yields its AnimationState objects, so the list holds their
        /// names in that enumeration order.
        /// </summary>
        public static List<string> GetAnimationNames(this Animation anim)
        {
            var animStateList = new List<string>();
            foreach (AnimationState state in anim) animStateList.Add(state.name);
            return animStateList;
        }

        /// <summary>
        /// Progress is time over length for the default clip's state, or -1 if there is no such
        /// state; time 1.5 of a 3-second clip gives 0.5.
        /// </summary>
        public static float GetProgress(this Animation anim)
        {
            var animName = anim.clip.name;
            var benchmarkState = anim[animName];
            if (benchmarkState == null) return -1;
            return benchmarkState.time / benchmarkState.length;
        }

        public static float GetProgress(this Animation anim, string name)
        {
            var state = anim[name];
            if (state == null) return -1;
            return state.time / anim[name].length;
        }

        public static float GetProgress(this AnimationEndListener listener)
        {
            return listener.targetAnimation.GetProgress();
        }

        public static float GetProgress(this AnimationEndListener listener, string name)
        {
            return listener.targetAnimation.GetProgress(name);
        }

        /// <summary>
        /// Speed is capped at 10 with no lower bound: 25 becomes 10, while -3 stays -3 and plays
        /// backward.
        /// </summary>
        public static void SetSpeed(this Animation anim, float speed)
        {
            var state = anim["play"];
            if (state == null) return;
            state.speed = speed > 10 ? speed = 10 : speed;
        }

        public static void SetSpeed(this Animation anim, string name, float speed)
        {
            var state = anim[name];
            if (state == null) return;
            state.speed = speed > 10 ? speed = 10 : speed;
        }

        public static void SetSpeed(this AnimationEndListener listener, float speed)
        {
            listener.targetAnimation.SetSpeed(speed);
        }

        public static void SetSpeed(this AnimationEndListener listener, string name, float speed)
        {
            listener.targetAnimation.SetSpeed(name, speed);
        }

        /// <summary>
        /// Pins the state's time and sets its speed to 0, which freezes that pose; a later
        /// NormalPlay sets the speed again.
        /// </summary>
        public static void Stop(this Animation anim, float time)
        {
            var state = anim["play"];
            state.time = time;
            state.speed = 0;
        }

        public static void Stop(this Animation anim, string name, float time)
        {
            var state = anim[name];
            state.time = time;
            state.speed = 0;
        }

        public static void NormalPlay(this Animation anim, float speed = 1)
        {
            var state = anim["play"];
            state.speed = speed;
            anim.Play();
        }

        public static void NormalPlay(this Animation anim, string name, float speed = 1)
        {
            var state = anim[name];
            state.speed = speed;
            anim.Play(name);
        }

        /// <summary>
        /// Speed -1 runs the state backward from its current time, which is not reset here; Play()
        /// starts the default clip.
        /// </summary>
        public static void ReversePlay(this Animation anim)
        {
            var state = anim["play"];
            state.speed = -1;
            anim.Play();
        }

        public static void ReversePlay(this Animation anim, string name)
        {
            var state = anim[name];
            state.speed = -1;
            anim.Play(name);
        }
    }
}
