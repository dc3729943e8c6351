/*
 * Plays named audio items by keeping one GameObject per category under the manager and one
 * AudioToolkitClip per item below it, with GetClip creating both on first use. Find lists a
 * category's clips that are playing or paused. PlayMusic uses Find to stop every other music
 * before starting the one requested.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
    /// <summary>
    /// Plays audio items on AudioToolkitManager's children: one child a category, holding one
    /// AudioToolkitClip an item. One music plays at a time.
    /// </summary>
    public static class AudioToolkit
    {
        public static class Category
        {
            public const string Music = "Music";
            public const string SFX = "SFX";
        }

        /// <summary>
        /// The clips of the category that are playing or paused.
        /// </summary>
        public static List<AudioToolkitClip> Find(string category)
        {
            var clips = new List<AudioToolkitClip>();
            var root = AudioToolkitManager.Instance.transform.Find(category);
            // A category without an object yet has nothing playing, so an empty list comes back
            // rather than null.
            if (root == null) return clips;

            foreach (var clip in root.GetComponentsInChildren<AudioToolkitClip>())
            {
                // Paused clips are included, because a clip's isPlaying also covers its paused
                // flag.
                if (clip.isPlaying) clips.Add(clip);
            }

            return clips;
        }

        public static AudioToolkitClip Find(string category, string name)
        {
            foreach (var clip in Find(category))
            {
                // The match is on the object name, which GetClip sets to the item id.
                if (clip.name.Equals(name)) return clip;
            }

            return null;
        }

        public static void PlaySFX(string itemId, float volume)
        {
            GetClip(Category.SFX, itemId).Play(volume, false);
        }

        public static void PlayLoopSFX(AudioToolkitItemInfo info)
        {
            GetClip(Category.SFX, info.itemId).Play(info.volume, true);
        }

        public static void PlayMusic(AudioToolkitItemInfo info)
        {
            foreach (var music in Find(Category.Music))
            {
                // Every music except the requested one is stopped, which leaves only that item in
                // the category still playing or paused.
                if (!music.name.Equals(info.itemId)) music.Stop();
            }

            var clip = GetClip(Category.Music, info.itemId);
            // If the requested music is already playing or paused, it is left alone, so calling
            // PlayMusic again does not restart it.
            if (!clip.isPlaying) clip.Play(info.volume, true);
        }

        private static AudioToolkitClip GetClip(string category, string itemId)
        {
            var manager = AudioToolkitManager.Instance.transform;
            var root = manager.Find(category);
            // The category object is made on demand and parented without keeping its world
            // position.
            if (root == null)
            {
                root = new GameObject(category).transform;
                root.SetParent(manager, false);
            }

            var child = root.Find(itemId);
            // An existing child is reused, so each item id has one clip object. A new clip loads
            // its AudioClip from Resources under that name in Awake.
            if (child != null) return child.GetComponent<AudioToolkitClip>();

            var go = new GameObject(itemId);
            go.transform.SetParent(root, false);
            return go.AddComponent<AudioToolkitClip>();
        }
    }
}
