// Stand-in for UnityEngine.Video.VideoPlayer (engine not available outside Unity): a video plays nothing. Prepare, Play and Stop
// change its state and report: preparing a url that names no file reports an error, else the clip is prepared; Play prepares
// first when needed and reports the start.
using System.IO;

namespace UnityEngine.Video
{
    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public delegate void ErrorEventHandler(VideoPlayer source, string message);

        public event EventHandler prepareCompleted;

        public event EventHandler started;

        public event ErrorEventHandler errorReceived;

        public string url { get; set; }

        public bool isPrepared { get; private set; }

        public bool isPlaying { get; private set; }

        public void Prepare()
        {
            if (!File.Exists(url))
            {
                errorReceived?.Invoke(this, "Cannot read file " + url);
                return;
            }
            isPrepared = true;
            prepareCompleted?.Invoke(this);
        }

        public void Play()
        {
            if (!isPrepared)
            {
                Prepare();
            }
            if (isPrepared)
            {
                isPlaying = true;
                started?.Invoke(this);
            }
        }

        public void Stop()
        {
            isPlaying = false;
            isPrepared = false;
        }
    }
}
