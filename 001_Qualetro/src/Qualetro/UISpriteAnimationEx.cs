/*
 * Steps a UISprite through a list of atlas sprite names, holding each for 1/fps seconds or for
 * that frame's own duration, with elapsed time scaled by speed. Awake records the sprite's current
 * name as a fallback and can start playback. Update consumes accumulated time frame by frame,
 * raises onComplete on each wrap past the last frame, and disables the component once playback
 * stops. Pause, Resume, Show and Hide only switch enabled, which gates Update, while Play and Stop
 * also set isPlaying. RebuildFrames fills the list from atlas names that share the prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Qualetro
{
    [ExecuteInEditMode, AddComponentMenu("NGUI/Interaction/Sprite Animation+")]
    public class UISpriteAnimationEx : MonoBehaviour
    {
        [Space, SerializeField] private UISprite sprTarget;
        [SerializeField] private bool useSnap;
        [Space, SerializeField] private int fps = 30;
        [SerializeField] private bool useFrameDuration;
        [Space, SerializeField] private float speed = 1.0f;
        [Space, SerializeField] private bool useLoop = true;
        [Space, SerializeField] private bool playOnAwake;
        [Space, SerializeField] private string framePrefix;
        [SerializeField] private List<UISpriteAnimationInfo> frames = new List<UISpriteAnimationInfo>();
        /// <summary>
        /// Computed once in Awake, so later changes to frames or fps don't update them; Play and
        /// Update both do nothing while either is false.
        /// </summary>
        bool hasSprite;
        bool hasAnimation;
        /// <summary>
        /// Seconds the current frame lasts, and the scaled time gathered toward it.
        /// </summary>
        float frameTime;
        float deltaTime;
        int idx;

        // Gets the total number of frames in the animation
        public int totalFrames
        {
            get { return frames.Count; }
        }

        // Is the animation currently playing?
        public bool isPlaying { get; private set; }

        // Framerate of the animation in frames per second
        public int framesPerSecond
        {
            get { return this.fps; }
            set { this.fps = value; }
        }

        // Speed of the animation playback
        public float animationSpeed
        {
            get { return this.speed; }
            set { this.speed = value; }
        }

        // Prefix that all frames must share for this to work
        public string namePrefix
        {
            get { return this.framePrefix; }
            set { this.framePrefix = value; }
        }

        // Does the animation loop when finished playing?
        public bool loop
        {
            get { return this.useLoop; }
            set { this.useLoop = value; }
        }

        // Raised when the animation has played through once
        public event Action onComplete;

        // Has the sprite been loaded?
        public bool ready { get; private set; }

        private void Awake()
        {
            this.hasSprite = sprTarget != null;
            this.hasAnimation = frames != null && frames.Count > 0 && fps > 0;
            if (!this.hasSprite)
            {
                return;
            }
            // The serialized prefix is replaced by the sprite's current name, so a later
            // RebuildFrames matches against that name and Reset shows it again.
            this.namePrefix = this.sprTarget.spriteName;
            this.ready = true;
            this.deltaTime = 0.0f;
            this.idx = 0;
            // fps 30 gives about 0.033 seconds per frame unless per-frame durations are in use.
            this.frameTime = this.useFrameDuration && this.hasAnimation ? this.frames[0].duration : 1f / fps;
            this.sprTarget.spriteName = this.namePrefix;
            this.sprTarget.MakePixelPerfect();
            if (this.hasAnimation && this.playOnAwake)
            {
                this.Play();
            }
        }

        void Update()
        {
            if (!this.isPlaying || !this.hasSprite || !this.hasAnimation)
                return;
            // fps is capped by writing back into the serialized field.
            if (fps > 60)
            {
                fps = 60;
            }
            var delta = Time.deltaTime * this.speed;
            this.deltaTime += delta;

            var completed = false;
            // Whole frames are consumed and the remainder is kept: frameTime 0.033 with 0.07
            // accumulated advances two frames and leaves about 0.004, so a long frame can skip
            // sprites. Every step in one call uses the frameTime current on entry.
            while (deltaTime > frameTime)
            {
                deltaTime -= frameTime;
                idx++;
                if (this.idx >= this.totalFrames)
                {
                    this.idx = 0;
                    completed = true;
                }
                // With a zero or negative frame time the subtraction never drains deltaTime, so
                // stopping after one step per call prevents an endless loop.
                if (frameTime <= 0f)
                    break;
            }
            if (completed)
            {
                // onComplete fires on every wrap, looping or not; without looping, isPlaying drops
                // and the sprite keeps the frame last shown.
                this.isPlaying = this.loop;
                if (this.onComplete != null)
                    this.onComplete();
            }
            if (this.isPlaying)
            {
                this.sprTarget.spriteName = this.totalFrames == 0 ? this.namePrefix : frames[idx].frame;
                if (this.useSnap)
                    this.sprTarget.MakePixelPerfect();
                if (this.useFrameDuration)
                    this.frameTime = frames[this.idx].duration;
            }
            if (!isPlaying)
            {
                // Disabling stops Update until Play, Resume or Show enables it again.
                enabled = false;
            }
        }

        /// <summary>
        /// Show and Hide only switch enabled, like Resume and Pause; the sprite stays visible
        /// either way.
        /// </summary>
        public void Show()
        {
            this.enabled = true;
        }

        public void Hide()
        {
            this.enabled = false;
        }

        /// <summary>
        /// Restarts from index 0 with no carried-over time; does nothing when Awake found no sprite
        /// or no frames.
        /// </summary>
        public void Play()
        {
            if (!this.hasSprite || !this.hasAnimation)
            {
                return;
            }
            this.enabled = true;
            this.deltaTime = 0.0f;
            this.idx = 0;
            this.isPlaying = true;
        }

        /// <summary>
        /// With isPlaying cleared, re-enabling through Resume or Show leaves Update returning early
        /// until Play.
        /// </summary>
        public void Stop()
        {
            this.isPlaying = false;
            this.enabled = false;
        }

        /// <summary>
        /// Pause leaves isPlaying set, so Resume continues from this frame; the name is set without
        /// MakePixelPerfect even when useSnap is on.
        /// </summary>
        public void GotoAndStop(int frame)
        {
            if (frame < 0 || frame >= this.frames.Count)
                throw new Exception("Out of range. " + frame);
            this.idx = frame;
            Pause();
            this.sprTarget.spriteName = frames[idx].frame;
        }

        public void Pause()
        {
            this.enabled = false;
        }

        public void Resume()
        {
            this.enabled = true;
        }

        /// <summary>
        /// Rewinds and shows the name captured in Awake without touching isPlaying or enabled.
        /// Unity also calls a method named Reset in the editor when the component is added or
        /// reset.
        /// </summary>
        public void Reset()
        {
            idx = 0;
            this.deltaTime = 0.0f;
            if (!this.hasSprite)
            {
                return;
            }
            this.sprTarget.spriteName = this.namePrefix;
            if (this.useSnap)
                this.sprTarget.MakePixelPerfect();
        }

        // Rebuilds the internal list of frames, mainly used by the editor
        public void RebuildFrames(float defaultDuration = 0.1f)
        {
            this.frames.Clear();
            // Only in edit mode is a missing target filled from the first UISprite on this object
            // or its children.
            if (!Application.isPlaying && this.sprTarget == null)
            {
                var sprites = this.GetComponentsInChildren<UISprite>();
                if (sprites.Length > 0)
                    this.sprTarget = sprites[0];
            }
            if (this.sprTarget == null)
            {
                this.isPlaying = false;
            }
            else
            {
                var atlas = sprTarget.atlas;
                var previousSpriteName = sprTarget.spriteName;
                var names = atlas.spriteList.Where(data => !string.IsNullOrEmpty(data.name) && data.name.StartsWith(framePrefix)).Select(data => data.name).ToList();
                // Names sort as strings, so frame10 comes before frame2; zero-padded numbers keep
                // numeric order.
                names.Sort();
                frames.AddRange(names.Select(name =>
                {
                    var sprite = this.sprTarget.atlas.GetSprite(name);
                    // A nonzero paddingBottom is read as hundredths of a second: 5 gives 0.05, and
                    // with speed 2 the stored duration is 0.025; zero falls back to
                    // defaultDuration.
                    var duration = sprite != null && sprite.paddingBottom != 0 ? sprite.paddingBottom / 100.0f : defaultDuration;
                    return new UISpriteAnimationInfo { frame = name, duration = duration / this.speed };
                }));
                sprTarget.atlas = atlas;
                sprTarget.spriteName = previousSpriteName;
            }
        }
    }
}
