/*
 * Static helpers over the audio manager's item database and AudioToolkit playback. The useSFX and
 * useBGM settings are read from DataContext on each access and gate the play paths: SFX and loop
 * SFX need useSFX, and music needs useBGM. Database lookups scan the items linearly, and whether
 * an item is playing is judged from music clip names. StopMusic ends every music clip and then
 * destroys the manager's music child object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
    public sealed class AudioToolkitUtil
    {
        /// <summary>
        /// Read on each access, so a changed setting applies to the next call; the explicit cast
        /// throws if the provider is not an IDataProvider&lt;bool&gt;.
        /// </summary>
        public static bool useSFX
        {
            get { return ((IDataProvider<bool>)DataContext.Instance.GetData(BindingDataType.SETTING_USE_SFX)).Value; }
        }

        public static bool useBGM
        {
            get { return ((IDataProvider<bool>)DataContext.Instance.GetData(BindingDataType.SETTING_USE_BGM)).Value; }
        }

        /// <summary>
        /// Returns distinct names in first-seen order, found by checking each item against every
        /// name collected so far: categories A, B, A give [A, B].
        /// </summary>
        public static List<string> GetCategoryNames()
        {
            var categoryNames = new List<string>();

            var infos = AudioToolkitManager.Instance.database.items;
            foreach (var info in infos)
            {
                var isNewCategoryName = true;
                foreach (var categoryName in categoryNames)
                {
                    if (categoryName.Equals(info.categoryName))
                    {
                        isNewCategoryName = false;
                    }
                }

                if (isNewCategoryName)
                {
                    categoryNames.Add(info.categoryName);
                }
            }

            return categoryNames;
        }

        /// <summary>
        /// Keeps database order; a null categoryName throws on Equals.
        /// </summary>
        public static List<string> GetCategoryItemIds(string categoryName)
        {
            var categoryItemIds = new List<string>();

            var infos = AudioToolkitManager.Instance.database.items;
            foreach (var info in infos)
            {
                if (categoryName.Equals(info.categoryName))
                {
                    categoryItemIds.Add(info.itemId);
                }
            }

            return categoryItemIds;
        }

        /// <summary>
        /// Returns on the first item that matches both category and id.
        /// </summary>
        public static bool HasAudio(string categoryName, string itemId)
        {
            var infos = AudioToolkitManager.Instance.database.items;
            foreach (var info in infos)
            {
                if (categoryName.Equals(info.categoryName) && itemId.Equals(info.itemId))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only music items can count as playing; other types return false. Matching is by
        /// substring, so id ab also matches a music clip named xaby.
        /// </summary>
        public static bool IsPlaying(AudioToolkitItemInfo info)
        {
            if (info.sfxType.Equals(AudioToolkitClip.Type.Music))
            {
                var musics = AudioToolkit.Find(AudioToolkit.Category.Music);
                foreach (var m in musics)
                {
                    if (m.name.Contains(info.itemId))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Ids missing from the database return false.
        /// </summary>
        public static bool IsPlaying(string itemId)
        {
            var info = AudioToolkitManager.Instance.database.GetInfo(itemId);
            if (info == null) return false;

            return IsPlaying(info);
        }

        /// <summary>
        /// True as soon as Find yields one music clip.
        /// </summary>
        public static bool IsPlayingMusic()
        {
            foreach (var music in AudioToolkit.Find(AudioToolkit.Category.Music))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Pause and Resume touch music clips only.
        /// </summary>
        public static void Pause()
        {
            var musicClips = AudioToolkit.Find(AudioToolkit.Category.Music);
            foreach (var musicClip in musicClips)
            {
                musicClip.Pause();
            }
        }

        public static void Resume()
        {
            var musicClips = AudioToolkit.Find(AudioToolkit.Category.Music);
            foreach (var musicClip in musicClips)
            {
                musicClip.Resume();
            }
        }

        /// <summary>
        /// A database entry wins and plays by its own type and volume. Otherwise the name is looked
        /// up as an SFX clip, which is still gated by useSFX.
        /// </summary>
        public static void PlaySFX(string name)
        {
            var info = AudioToolkitManager.Instance.database.GetInfo(name);
            if (info != null)
            {
                Play(info);
                return;
            }

            var clip = AudioToolkit.Find(AudioToolkit.Category.SFX, name);
            if (clip != null && useSFX) clip.Play();
        }

        /// <summary>
        /// Only the SFX branch passes a volume, the stored info.volume; types other than these
        /// three play nothing.
        /// </summary>
        public static void Play(AudioToolkitItemInfo info)
        {
            if (info.sfxType.Equals(AudioToolkitClip.Type.LoopSFX))
            {
                if (!useSFX) return;

                AudioToolkit.PlayLoopSFX(info);
                return;
            }

            if (info.sfxType.Equals(AudioToolkitClip.Type.SFX))
            {
                if (!useSFX) return;

                AudioToolkit.PlaySFX(info.itemId, info.volume);
                return;
            }

            if (info.sfxType.Equals(AudioToolkitClip.Type.Music))
            {
                if (!useBGM) return;

                AudioToolkit.PlayMusic(info);
                return;
            }
        }

        /// <summary>
        /// The given volume replaces info.volume only for plain SFX; loop SFX and music ignore it.
        /// </summary>
        public static void Play(AudioToolkitItemInfo info, float volume)
        {
            if (info.sfxType.Equals(AudioToolkitClip.Type.LoopSFX))
            {
                if (!useSFX) return;

                AudioToolkit.PlayLoopSFX(info);
                return;
            }

            if (info.sfxType.Equals(AudioToolkitClip.Type.SFX))
            {
                if (!useSFX) return;

                AudioToolkit.PlaySFX(info.itemId, volume);
                return;
            }

            if (info.sfxType.Equals(AudioToolkitClip.Type.Music))
            {
                if (!useBGM) return;

                AudioToolkit.PlayMusic(info);
                return;
            }
        }

        /// <summary>
        /// Stops all music, not only this item, and does nothing for other types.
        /// </summary>
        public static void Stop(AudioToolkitItemInfo info, float fadeOut = 0f)
        {
            if (info.sfxType.Equals(AudioToolkitClip.Type.Music))
            {
                StopMusic(fadeOut);
            }
        }

        public static void StopMusic(float fadeOut = 0f)
        {
            var musicClips = AudioToolkit.Find(AudioToolkit.Category.Music);
            foreach (var musicClip in musicClips)
            {
                // A fadeOut above zero fades each clip over fadeOut; zero or less stops it at
                // once.
                if (fadeOut > 0f)
                {
                    musicClip.FadeOutAndStop(fadeOut);
                    continue;
                }

                musicClip.Stop();
            }

            Transform tf = null;
            var child = AudioToolkitManager.Instance.transform.Find(AudioToolkit.Category.Music);
            if (child) tf = child.transform;

            if (tf != null)
            {
                // Receivers under the music child get OnDestroyFromMusicClip with the manager
                // first, and DontRequireReceiver keeps this silent when none handle it. Destroy
                // itself takes effect at the end of the frame.
                tf.BroadcastMessage("OnDestroyFromMusicClip", AudioToolkitManager.Instance,
                    SendMessageOptions.DontRequireReceiver);
                Object.Destroy(tf.gameObject);
            }
        }
    }
}
