// Stand-in for UnityEngine.AnimationState (engine not available outside Unity): the play state of one clip of an Animation; its time runs on the Animation's clock at its speed and a clip that does not loop stops and rewinds at its end.
namespace UnityEngine
{
    /// <summary>
    /// Unity's AnimationState also has weight, enabled, normalizedTime and its own wrapMode. Here
    /// the wrap mode is the owning Animation's, and any mode but Loop, PingPong and ClampForever
    /// stops the state once its time leaves 0 to length.
    /// </summary>
    public sealed class AnimationState
    {
        private readonly Animation owner;
        private float startTime;
        private float startClock;
        private float speedValue = 1f;
        private bool playing;

        internal AnimationState(Animation owner, AnimationClip clip)
        {
            this.owner = owner;
            this.clip = clip;
            name = clip.name;
        }

        public string name { get; }

        public AnimationClip clip { get; }

        public float length => clip.length;

        public float speed
        {
            get => speedValue;
            set
            {
                float current = time;
                speedValue = value;
                Anchor(current);
            }
        }

        public float time
        {
            get
            {
                Settle();
                return Current;
            }
            set
            {
                Settle();
                Anchor(value);
            }
        }

        internal bool Playing
        {
            get
            {
                Settle();
                return playing;
            }
        }

        private float Current => playing ? startTime + (owner.Clock - startClock) * speedValue : startTime;

        internal void Play()
        {
            Settle();
            if (!playing)
            {
                playing = true;
                Anchor(startTime);
            }
        }

        internal void Stop()
        {
            playing = false;
            Anchor(0f);
        }

        private void Anchor(float value)
        {
            startTime = value;
            startClock = owner.Clock;
        }

        private void Settle()
        {
            WrapMode wrap = owner.WrapMode;
            if (!playing || wrap == WrapMode.Loop || wrap == WrapMode.PingPong || wrap == WrapMode.ClampForever)
            {
                return;
            }
            float current = Current;
            if (current > length || current < 0f)
            {
                Stop();
            }
        }
    }
}
