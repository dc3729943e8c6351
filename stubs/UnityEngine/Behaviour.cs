// Stand-in for UnityEngine.Behaviour (engine not available outside Unity): enabled, with OnEnable/OnDisable on change.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool enabledValue = true;

        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue == value)
                {
                    return;
                }
                enabledValue = value;
                Engine.OnEnabledChanged(this);
            }
        }

        /// <summary>
        /// Has no Unity counterpart and sets enabled without running OnEnable or OnDisable.
        /// </summary>
        internal void SetEnabledSilently(bool value) => enabledValue = value;

        public bool isActiveAndEnabled => enabledValue && gameObject != null && gameObject.activeInHierarchy;
    }
}
