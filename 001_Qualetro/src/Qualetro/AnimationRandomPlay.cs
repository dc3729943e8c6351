using UnityEngine;

namespace Qualetro
{
    /// <summary>
    /// Unity adds an Animation component when this script is added and blocks removing it while the
    /// script is attached. This only covers this object: the anim field may still point at an
    /// Animation elsewhere, and that one is not guaranteed to exist.
    /// </summary>
    [RequireComponent(typeof(Animation))]
    public class AnimationRandomPlay : MonoBehaviour
    {
        // 대상 애니메이션
        [SerializeField]
        private Animation anim;

        // 재생할 컴포넌트가 가진 클립이 여러개인 경우 지정합니다. 지정하지 않으면 첫번째 클립을 검출합니다.
        [SerializeField]
        private AnimationClip clip;

        // 처음 재생 시 자동으로 재생합니다.
        [SerializeField, Space]
        private bool autoStart;

        // 처음 재생 시간 설정[최소]
        [SerializeField, Space]
        private float startDelayRangeMin;

        // 처음 재생 시간 설정[최대]
        [SerializeField]
        private float startDelayRangeMax;

        // 재실행에 걸리는 시간 설정[최소]
        [SerializeField, Space]
        private float delayRangeMin;

        // 재실행에 걸리는 시간 설정[최대]
        [SerializeField]
        private float delayRangeMax;

        // 기존 재생모드 저장
        private WrapMode wrapMode;
        
        // 방향성
        private int direction;

        // 딜레이 이벤트
        private Task delayCall;

        /// <summary>
        /// 대상에 재생 프리셋을 연결합니다.
        /// </summary>
        private void Awake()
        {
        }

        /// <summary>
        /// 최초에 한번만 실행됩니다.
        /// </summary>
        private void Start()
        {
        }

        /// <summary>
        /// 컴포넌트가 삭제될 때 예약되어있는 딜레이 호출을 삭제합니다.
        /// </summary>
        private void OnDestroy()
        {
        }

        /// <summary>
        /// 컴포넌트가 재생되면 설정된 이벤트에 재생을 연결합니다.
        /// </summary>
        private void OnEnable()
        {
        }

        /// <summary>
        /// 컴포넌트가 비활성화 됐을 때 예약된 딜레이 호출을 삭제하고 연결된 이벤트를 제거합니다.
        /// </summary>
        private void OnDisable()
        {
        }

        /// <summary>
        /// 예약되어 있는 딜레이 호출을 삭제합니다.
        /// </summary>
        private void KillDelayCall()
        {
        }

        /// <summary>
        /// 애니메이션에 재생이 종료되면 1회 호출되는 이벤트를 연결합니다.
        /// </summary>
        private void AddEndEvent()
        {
        }

        /// <summary>
        /// 애니메이션에 연결된 이벤트를 삭제합니다.
        /// </summary>
        private void RemoveEndEvent()
        {
        }

        /// <summary>
        /// 설정된 시간에 따라 애니메이션을 재생합니다.
        /// </summary>
        public void Play()
        {
        }

        /// <summary>
        /// 애니메이션 재생이 완료되면 발생하는 이벤트
        /// </summary>
        private void OnEnd()
        {
        }
    }
}
