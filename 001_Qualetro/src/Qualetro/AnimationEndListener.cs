using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
    /// <summary>
    /// Resolves its targets lazily and caches them. When anim is unassigned, the first read of
    /// targetAnimation stores this object's own Animation component. When clip is unassigned,
    /// targetClip stores that component's default clip. Later changes to the default clip are then
    /// not seen. Without either assignment, the object must carry an Animation component, or
    /// duration and isPlaying fail.
    /// </summary>
    public class AnimationEndListener : MonoBehaviour
    {
        /// <summary>
        /// Chosen in the inspector through onEndAction and applied once the detected clip has
        /// finished playing.
        /// </summary>
        public enum ActionPreset
        {
            /// <summary>
            /// Keep this first: a serialized enum defaults to its first member, so a newly added
            /// component takes no end action until one is picked.
            /// </summary>
            None,
            Deactivate,
            Destroy,
        }

        // 검출할 애니메이션
        [SerializeField]
        private Animation anim;

        // 재생할 컴포넌트가 가진 클립이 여러개인 경우 지정합니다. 지정하지 않으면 첫번째 클립을 검출합니다.
        [SerializeField]
        private AnimationClip clip;

        // 검출 대상 애니메이션의 재생이 완료된 후 실행될 작업 프리셋
        [SerializeField]
        private ActionPreset onEndAction;

        // 마지막으로 재생된 클립명
        [NonSerialized]
        public string lastPlayedClip;

        // 추가 이벤트 함수
        private Action onEnd;

        // 딜레이 이벤트
        private Task delayCall;

        // 순차 재생될 클립명 시퀀스
        private List<string> sequence;

        // 애니메이션 컴포넌트
        public Animation targetAnimation { get { return anim ? anim : anim = GetComponent<Animation>(); } }

        // 재생될 클립
        public AnimationClip targetClip { get { return clip ? clip : clip = targetAnimation.clip; } }

        // 클립의 길이
        public float duration { get { return targetClip.length; } }

        // 에니메이션 재생 중 여부
        public bool isPlaying { get { return targetAnimation.IsPlaying(targetClip.name); } }

        /// <summary>
        /// 컴포넌트가 삭제될 때 예약되어있는 딜레이 호출을 삭제합니다.
        /// </summary>
        private void OnDestroy()
        {
            KillDelayCall();
            KillSequence();
        }

        /// <summary>
        /// 딜레이 호출을 삭제합니다.
        /// </summary>
        private void KillDelayCall()
        {
            if (delayCall != null)
            {
                delayCall.Stop();
                delayCall = null;
            }
        }

        /// <summary>
        /// 진행중인 시퀀스를 삭제합니다.
        /// </summary>
        private void KillSequence()
        {
            sequence = null;
        }

        /// <summary>
        /// 대상 애니메이션 클립에 이벤트를 연결합니다.
        /// </summary>
        public void AddEndEventTo(AnimationClip clip, Action onEnd = null)
        {
            // The end action is a delayed call, made when the clip's state, at its time and speed, reaches the end
            // (at once for a clip the animation lacks, which it cannot play).
            var state = clip != null ? targetAnimation[clip.name] : null;
            KillDelayCall();
            this.onEnd = onEnd;
            delayCall = Task.Delay(state != null ? (state.length - state.time) / state.speed : 0f, OnEnd);
        }

        /// <summary>
        /// 작업이 완료되면 설정된 이벤트를 호출합니다.
        /// </summary>
        private void OnEnd()
        {
            delayCall = null;
            var action = onEnd;
            onEnd = null;
            if (action != null)
                action();
            if (onEndAction == ActionPreset.Deactivate)
                gameObject.SetActive(false);
            else if (onEndAction == ActionPreset.Destroy)
                Destroy(gameObject);
        }

        /// <summary>
        /// 애니메이션을 1회 재생합니다.
        /// </summary>
        public void Play(Action onEnd = null)
        {
            Play(targetClip.name, onEnd, 1.0f);
        }

        /// <summary>
        /// 애니메이션을 1회 이름으로 재생합니다.
        /// </summary>
        public void Play(string name, Action onEnd = null)
        {
            Play(name, onEnd, 1.0f);
        }

        /// <summary>
        /// 대상 애니메이션 클립을 재생합니다.
        /// </summary>
        public void Play(Action onEnd, float speed)
        {
            Play(targetClip.name, onEnd, speed);
        }

        /// <summary>
        /// 대상 애니메이션 클립을 재생합니다.
        /// </summary>
        public void Play(string name, Action onEnd, float speed)
        {
            KillSequence();
            var state = targetAnimation[name];
            if (state != null)
                state.speed = speed;
            targetAnimation.Play(name);
            lastPlayedClip = name;
            AddEndEventTo(state != null ? state.clip : null, onEnd);
        }

        /// <summary>
        /// 일정 시간 대기 후 애니메이션을 재생합니다.
        /// </summary>
        public void Play(float delay, Action onEnd = null, float speed = 1.0f)
        {
            Play(delay, targetClip.name, onEnd, speed);
        }

        /// <summary>
        /// 일정 시간 대기 후 대상 애니메이션 클립을 재생합니다.
        /// </summary>
        public void Play(float delay, string name, Action onEnd = null, float speed = 1.0f)
        {
            KillDelayCall();
            KillSequence();
            delayCall = Task.Delay(delay, () =>
            {
                delayCall = null;
                Play(name, onEnd, speed);
            });
        }

        /// <summary>
        /// 다음에 재생될 클립을 설정합니다.
        /// </summary>
        public void PlaySequence(List<string> names, Action onEnd = null, float speed = 1.0f)
        {
            PlaySequence(0f, names, onEnd, speed);
        }

        /// <summary>
        /// 다음에 재생될 클립을 설정합니다.
        /// </summary>
        public void PlaySequence(float delay, List<string> names, Action onEnd = null, float speed = 1.0f)
        {
            KillDelayCall();
            sequence = new List<string>(names);
            OnSequenceStep(onEnd, true, delay, speed);
        }

        /// <summary>
        /// 시퀀스의 다음 스텝 단계로 전환합니다.
        /// </summary>
        private void OnSequenceStep(Action onEnd, bool isFirst = false, float delay = 0f, float speed = 1.0f)
        {
            if (sequence == null || sequence.Count == 0)
            {
                sequence = null;
                if (onEnd != null)
                    onEnd();
                return;
            }
            var rest = sequence;
            var name = rest[0];
            rest.RemoveAt(0);
            Action next = () => OnSequenceStep(onEnd, false, 0f, speed);
            if (isFirst && delay > 0f)
                Play(delay, name, next, speed);
            else
                Play(name, next, speed);
            sequence = rest;
        }

        /// <summary>
        /// 애니메이션을 처음부터 재생합니다.
        /// </summary>
        public void PlayFromStart(Action onEnd = null)
        {
            Resume(0f, onEnd);
        }

        /// <summary>
        /// 재생중인 애니메이션을 재개합니다.
        /// </summary>
        public void Resume(float progress, Action onEnd = null, float speed = 1.0f)
        {
            Resume(progress, targetClip.name, onEnd, speed);
        }

        /// <summary>
        /// 재생중인 애니메이션을 재개합니다.
        /// </summary>
        public void Resume(float progress, string name, Action onEnd = null, float speed = 1.0f)
        {
            KillSequence();
            var state = targetAnimation[name];
            state.time = progress * state.length;
            state.speed = speed;
            targetAnimation.Play(name);
            lastPlayedClip = name;
            AddEndEventTo(state.clip, onEnd);
        }

        /// <summary>
        /// 애니메이션을 중단합니다.
        /// </summary>
        public void Stop()
        {
            KillDelayCall();
            KillSequence();
            onEnd = null;
            targetAnimation.Stop();
        }
    }
}
