/*
 * Forwards Unity trigger enter and exit callbacks to the EventDelegate lists set in the inspector,
 * running them only while this component is enabled and its GameObject is active.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro {
    public class ColliderEventProxy : MonoBehaviour {
        public List<EventDelegate> onTriggerEnter;
        public List<EventDelegate> onTriggerExit;

        private void OnTriggerEnter() {
            if (enabled && NGUITools.GetActive(gameObject)) {
                EventDelegate.Execute(onTriggerEnter);
            }
        }

        private void OnTriggerExit() {
            if (enabled && NGUITools.GetActive(gameObject)) {
                EventDelegate.Execute(onTriggerExit);
            }
        }
    }
}
