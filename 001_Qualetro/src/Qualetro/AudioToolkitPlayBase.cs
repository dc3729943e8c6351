/*
 * Plays or stops one serialized audio item, skipping both when the item is missing or has an empty
 * itemId; PlayDelay defers Play through Task.Delay when the delay is positive.
 */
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
                return target != null && !string.IsNullOrEmpty(target.itemId);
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
            // A zero or negative delay plays at once; a deferred Play still checks canPlay when it
            // finally runs.
            if (delay > 0f)
            {
                Task.Delay(delay, Play);
                return;
            }

            Play();
        }
    }
}
