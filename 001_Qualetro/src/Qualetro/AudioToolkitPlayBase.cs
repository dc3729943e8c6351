namespace Qualetro
{
    public class AudioToolkitPlayBase : UnityEngine.MonoBehaviour
    {
        [UnityEngine.SerializeField]
        protected AudioToolkitItemInfo target;

        protected virtual bool canPlay
        {
            get
            {
                bool result;
                result = target != null && !string.IsNullOrEmpty(target.itemId);
                return result;
            }
        }

        public virtual void Play()
        {
            if (!canPlay) return;

            AudioToolkitUtil.Play(target);
        }

        public virtual void Stop(float fadeOut = 0f)
        {
            if (!canPlay) return;

            AudioToolkitUtil.Stop(target, fadeOut);
        }

        protected void PlayDelay(float delay = 0f)
        {
            if (delay > 0f)
            {
                Task.Delay(delay, Play);
                return;
            }

            Play();
        }
    }
}
