namespace Qualetro
{
    public class AudioToolkitPlayBGM : Qualetro.AudioToolkitPlayMultiBase
    {
        [UnityEngine.SerializeField]
        protected float fadeOut;
        [UnityEngine.SerializeField]
        protected bool autoPlay;
        [UnityEngine.SerializeField]
        protected int autoPlayTargetIndex;
    }

    public class AudioToolkitPlayBGM<T> : Qualetro.AudioToolkitPlayBGM
    {
        protected System.Collections.Generic.Dictionary<T, Qualetro.AudioToolkitItemInfo> table;
        protected T autoPlayTarget;

        public static Qualetro.AudioToolkitPlayBGM<T> instance { get; protected set; }

        protected override void PrepareTable()
        {
        }

        protected override void OnAwake()
        {
        }

        public void Play(T key)
        {
        }

        public void Stop(T key, float fadeOut = 0f)
        {
        }
    }

    public class AudioToolkitPlayEvent<T> : Qualetro.AudioToolkitPlayMultiBase<T>
    {
        protected override void PrepareTable()
        {
        }

        protected override void OnAwake()
        {
        }

        protected virtual void OnEvent(T e)
        {
        }
    }
}
