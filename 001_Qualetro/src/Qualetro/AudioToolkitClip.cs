using System.Collections;
using UnityEngine;

namespace Qualetro
{
    /// <summary>
    /// One item's player: an object named after the item id, playing through its AudioSource.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class AudioToolkitClip : MonoBehaviour
    {
        public enum Type
        {
            SFX,
            LoopSFX,
            Music
        }

        private AudioSource source;
        private bool paused;
        private bool fading;

        /// <summary>
        /// Playing or paused: the clip still holds its place in its category.
        /// </summary>
        public bool isPlaying
        {
            get { return source.isPlaying || paused; }
        }

        public float volume
        {
            get { return source.volume; }
            set { source.volume = value; }
        }

        private void Awake()
        {
            source = GetComponent<AudioSource>();
            source.clip = Resources.Load<AudioClip>(name);
        }

        public void Play()
        {
            paused = false;
            source.Play();
        }

        public void Play(float volume, bool loop)
        {
            source.volume = volume;
            source.loop = loop;
            Play();
        }

        public void Pause()
        {
            paused = source.isPlaying;
            source.Pause();
        }

        public void Resume()
        {
            paused = false;
            source.UnPause();
        }

        public void Stop()
        {
            paused = false;
            source.Stop();
        }

        public void FadeOutAndStop(float fadeOut)
        {
            fading = true;
            StartCoroutine(DoFadeOut(fadeOut));
        }

        private IEnumerator DoFadeOut(float fadeOut)
        {
            var from = source.volume;
            for (var t = 0f; t < fadeOut; t += Time.deltaTime)
            {
                source.volume = from * (1f - t / fadeOut);
                yield return null;
            }

            Stop();
            Destroy(gameObject);
        }

        /// <summary>
        /// AudioToolkitUtil.StopMusic destroys the music category at the frame's end: the category
        /// leaves the manager, so music played in this frame gets a new one, and a fading clip moves
        /// to the manager to finish its fade.
        /// </summary>
        private void OnDestroyFromMusicClip(AudioToolkitManager manager)
        {
            transform.parent.SetParent(null);
            if (fading)
            {
                transform.SetParent(manager.transform);
            }
        }
    }
}
