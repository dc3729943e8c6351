/*
 * Plays this component's sound once, when the Unity lifecycle event chosen by the serialized
 * trigger fires: each of Awake, Start, OnEnable and OnDisable compares its own enum value with
 * trigger and calls Play only on a match.
 */
using UnityEngine;

namespace Qualetro
{
    public class AudioToolkitPlaySingle : AudioToolkitPlayBase
    {
        [SerializeField]
        private Trigger trigger;

        private void Awake()
        {
            if (Trigger.OnAwake.Equals(trigger))
            {
                this.Play();
            }
        }

        private void Start()
        {
            if (Trigger.OnStart.Equals(trigger))
            {
                this.Play();
            }
        }

        private void OnEnable()
        {
            if (Trigger.OnEnable.Equals(trigger))
            {
                this.Play();
            }
        }

        private void OnDisable()
        {
            if (Trigger.OnDisable.Equals(trigger))
            {
                this.Play();
            }
        }

        public enum Trigger
        {
            /// <summary>
            /// None matches no handler, so the component plays nothing.
            /// </summary>
            None,
            OnAwake,
            OnStart,
            OnEnable,
            OnDisable
        }
    }
}
