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
        }

        /// <summary>
        /// 딜레이 호출을 삭제합니다.
        /// </summary>
        private void KillDelayCall()
        {
        }

        /// <summary>
        /// 진행중인 시퀀스를 삭제합니다.
        /// </summary>
        private void KillSequence()
        {
        }

        /// <summary>
        /// 대상 애니메이션 클립에 이벤트를 연결합니다.
        /// </summary>
        public void AddEndEventTo(AnimationClip clip, Action onEnd = null)
        {
        }

        /// <summary>
        /// 작업이 완료되면 설정된 이벤트를 호출합니다.
        /// </summary>
        private void OnEnd()
        {
        }

        /// <summary>
        /// 애니메이션을 1회 재생합니다.
        /// </summary>
        public void Play(Action onEnd = null)
        {
        }

        /// <summary>
        /// 애니메이션을 1회 이름으로 재생합니다.
        /// </summary>
        public void Play(string name, Action onEnd = null)
        {
        }

        /// <summary>
        /// 대상 애니메이션 클립을 재생합니다.
        /// </summary>
        public void Play(Action onEnd, float speed)
        {
        }

        /// <summary>
        /// 대상 애니메이션 클립을 재생합니다.
        /// </summary>
        public void Play(string name, Action onEnd, float speed)
        {
        }

        /// <summary>
        /// 일정 시간 대기 후 애니메이션을 재생합니다.
        /// </summary>
        public void Play(float delay, Action onEnd = null, float speed = 1.0f)
        {
        }

        /// <summary>
        /// 일정 시간 대기 후 대상 애니메이션 클립을 재생합니다.
        /// </summary>
        public void Play(float delay, string name, Action onEnd = null, float speed = 1.0f)
        {
        }

        /// <summary>
        /// 다음에 재생될 클립을 설정합니다.
        /// </summary>
        public void PlaySequence(List<string> names, Action onEnd = null, float speed = 1.0f)
        {
        }

        /// <summary>
        /// 다음에 재생될 클립을 설정합니다.
        /// </summary>
        public void PlaySequence(float delay, List<string> names, Action onEnd = null, float speed = 1.0f)
        {
        }

        /// <summary>
        /// 시퀀스의 다음 스텝 단계로 전환합니다.
        /// </summary>
        private void OnSequenceStep(Action onEnd, bool isFirst = false, float delay = 0f, float speed = 1.0f)
        {
        }

        /// <summary>
        /// 재생중인 애니메이션을 재개합니다.
        /// </summary>
        public void Resume(float progress, Action onEnd = null, float speed = 1.0f)
        {
        }

        /// <summary>
        /// 재생중인 애니메이션을 재개합니다.
        /// </summary>
        public void Resume(float progress, string name, Action onEnd = null, float speed = 1.0f)
        {
        }

        /// <summary>
        /// 애니메이션을 중단합니다.
        /// </summary>
        public void Stop()
        {
        }
    }
}
