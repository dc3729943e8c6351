namespace Qualetro
{
    public class AudioToolkitPlayMultiBase : UnityEngine.MonoBehaviour
    {
        [UnityEngine.SerializeField]
        protected System.Collections.Generic.List<AudioToolkitItemEntry> items;

        private void Awake()
        {
        }

        protected virtual void PrepareTable()
        {
        }

        protected virtual void OnAwake()
        {
        }
    }

    public class AudioToolkitPlayMultiBase<T> : Qualetro.AudioToolkitPlayMultiBase
    {
        protected System.Collections.Generic.Dictionary<T, Qualetro.AudioToolkitItemInfo> table;

        protected override void PrepareTable()
        {
        }

        public virtual Qualetro.AudioToolkitItemInfo GetInfo(T key)
        {
            return null;
        }

        public virtual void UpdateInfo(T key, Qualetro.AudioToolkitItemInfo info)
        {
        }

        public virtual void Play(T key)
        {
        }

        public virtual void Stop(T key, float fadeOut = 0f)
        {
        }
    }
}
