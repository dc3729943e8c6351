/*
 * Flips two lists of GameObjects together: Awake hides every object in activate and shows every
 * object in deactivate, and Toggle inverts each object's own activeSelf in both lists. Null or
 * destroyed entries are skipped.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
    [RequireComponent(typeof(UIToggledComponents2))]
    [AddComponentMenu("NGUI/Interaction/Toggled Components2")]
    public class UIToggledComponents2 : MonoBehaviour
    {
        public List<GameObject> activate;
        public List<GameObject> deactivate;

        private void Awake()
        {
            this.activate.ForEach(
                delegate(GameObject g)
                {
                    if (!g)
                        return;
                    g.SetActive(false);
                });
            this.deactivate.ForEach(
                delegate(GameObject g)
                {
                    if (!g)
                        return;
                    g.SetActive(true);
                });
        }

        public void Toggle()
        {
            this.activate.ForEach(
                delegate(GameObject g)
                {
                    if (!g)
                        return;
                    // Each object flips from its current state, so toggling once from the Awake
                    // state shows activate and hides deactivate.
                    g.SetActive(!g.activeSelf);
                });
            this.deactivate.ForEach(
                delegate(GameObject g)
                {
                    if (!g)
                        return;
                    g.SetActive(!g.activeSelf);
                });
        }
    }
}
