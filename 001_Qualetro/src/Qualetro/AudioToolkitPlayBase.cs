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
                result = default(bool);
                return result;
            }
        }

        public virtual void Play()
        {
        }

        public virtual void Stop(float fadeOut = 0f)
        {
        }
    }
}
