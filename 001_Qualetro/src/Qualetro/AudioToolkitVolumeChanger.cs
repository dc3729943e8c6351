/*
 * While enabled, overrides the volume stored on the serialized target item and restores it on
 * disable. OnEnable records the original and writes volume. OnDisable writes the original back
 * only if target still holds volume, so a value set elsewhere in the meantime is kept. With
 * checkItemId, both steps skip a target whose name lacks its non-empty itemId.
 */
using UnityEngine;

namespace Qualetro
{
    public class AudioToolkitVolumeChanger : MonoBehaviour
    {
        [SerializeField]
        private AudioToolkitItemInfo target;

        [SerializeField]
        private bool checkItemId;

        [SerializeField]
        private float volume;

        private float volumeOrigin;

        private void OnEnable()
        {
            volumeOrigin = target.volume;

            if (volume.Equals(target.volume)) return;

            if (checkItemId)
            {
                if (string.IsNullOrEmpty(target.itemId)) return;
                if (!target.name.Contains(target.itemId)) return;
            }

            target.volume = volume;
        }

        private void OnDisable()
        {
            if (!volume.Equals(target.volume)) return;

            if (checkItemId)
            {
                if (string.IsNullOrEmpty(target.itemId)) return;
                if (!target.name.Contains(target.itemId)) return;
            }

            target.volume = volumeOrigin;
        }
    }
}
