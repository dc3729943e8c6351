// Stand-in for UnityEngine.AudioSource (engine not available outside Unity): a sound-playing component that makes no sound;
// it keeps its clip, volume and loop, and Play, Pause, UnPause and Stop set isPlaying, so what is playing can be read.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        private bool paused;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool loop { get; set; }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            paused = false;
        }

        public void Pause()
        {
            paused = isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying = isPlaying || paused;
            paused = false;
        }

        public void Stop()
        {
            isPlaying = false;
            paused = false;
        }
    }
}
