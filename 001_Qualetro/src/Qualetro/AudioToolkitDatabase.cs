/*
 * A list of audio item descriptions that can be looked up by item id.
 */
using System.Collections.Generic;

namespace Qualetro
{
    /// <summary>
    /// The audio items, read from Resources/AudioToolkitDatabase.
    /// </summary>
    public class AudioToolkitDatabase : SingletonSO<AudioToolkitDatabase>
    {
        public List<AudioToolkitItemInfo> items;

        public AudioToolkitItemInfo GetInfo(string itemId)
        {
            foreach (var info in items)
            {
                // The linear scan returns the first entry with the id, so a repeated id resolves
                // to the earliest entry and an unknown id gives null.
                if (info.itemId.Equals(itemId)) return info;
            }

            return null;
        }
    }
}
