using System;
using UnityEngine;

namespace Qualetro {
    /// <summary>
    /// Speed hack detector
    /// Raises speed hack detected event if system ticks count or local time changes faster than defined thresholds.
    /// Calls check on every game frame, calculates delay _between each check and elapsed time and ticks from the _last check.
    /// 
    /// * SpeedHackType.Tick means that Unity's clock changed significantly faster than the device ticks.
    /// 
    /// * SpeedHackType.Time means that the device time differs from the server time given to CheckTime.
    /// </summary>
    public sealed class SpeedHackDetector : SingletonMB<SpeedHackDetector> {
        private const long TICKS_PER_SECOND = 10000000L;

        private const int TICK_THRESHOLD = 5 * 1000000;  // 0.5s
        private const int TIME_THRESHOLD = 2;   // 2s

        private static bool isRunning = false;

        private byte tickErrorLimit = 3;        // how many times ticks count can significantly fall behind local time before it is considered speedhack
        private int tickCooldownLimit = 10;     // minimum checks between each detection

        private byte tickErrorCount = 0;
        private int tickCooldownCount = 10;    // initialize with cooldown limit to make sure speed hack detector can detect on startup

        private long ticksOnStart = 0L;
        private long unityTicksOnStart = 0L;
        private long vulnerableTicksOnStart = 0L;

        private long prevTicks;
        private long prevIntervalTicks = 0L;

        private byte timeErrorLimit = 3;       // how many times time may go faster than local time before it is considered speedhack
        private int timeCooldownLimit = 10;    // minimum checks between each detection

        private byte timeErrorCount = 0;
        private int timeCooldownCount = 10;    // initialize with cooldown limit to make sure speed hack detector can detect on startup

        private int prevServerTime = 0;
        private int prevClientTime = 0;

        private Action<SpeedHackType> onDetected;

        /// <summary>
        /// Starts speed hack detection and sets callback.
        /// </summary>
        /// <param name="_callback">Callback, called when speed hack is detected, receives SpeedHackType as a parameter.</param>
        public static void StartDetection(Action<SpeedHackType> _callback) {
            if (!isRunning) {
                isRunning = true;
                ++Instance.tickErrorCount;
                Instance.StartDetection_Internal(_callback);
            }
        }

        /// <summary>
        /// Stops speed hack detection.
        /// </summary>
        public static void StopDetection() {
            if (isRunning) {
                isRunning = false;
                Instance.StopDetection_Internal();
            }
        }

        public static void CheckTime(int _serverTime) {
            if (isRunning)
                Instance.CheckTime_Internal(_serverTime);
        }

        private void StartDetection_Internal(Action<SpeedHackType> _callback) {
            prevTicks = DateTime.UtcNow.Ticks;

            ticksOnStart = prevTicks; // starting ticks count
            unityTicksOnStart = (long)(Time.unscaledTime * TICKS_PER_SECOND);

            if (_callback != null)
                onDetected = _callback;
        }

        private void StopDetection_Internal() {
            onDetected = null;
        }

        private void ResetStartTicks() {
            ticksOnStart = DateTime.UtcNow.Ticks;
            vulnerableTicksOnStart = ticksOnStart;
            unityTicksOnStart = (long)(Time.unscaledTime * TICKS_PER_SECOND);
        }

        private void OnApplicationPause(bool _paused) {
            if (isRunning) {
                prevTicks = DateTime.UtcNow.Ticks;
                if (_paused == false)
                    tickErrorCount = 0;
            }
        }

        #region Speedhack
        private void Update() {
            if (!isRunning) return;

            ++tickCooldownCount;
            ++timeCooldownCount;

            long ticks = DateTime.UtcNow.Ticks;

            long deltaTUnityTicks = (long)(Time.unscaledDeltaTime * TICKS_PER_SECOND); // obtain ticks in this frame
            long deltaDevTicks = (ticks - ticksOnStart); // calculate ticks since start
            prevTicks = ticks;  // save time ticks for the next frame

            bool detected = false;  // was speed hack detected or not ?
            SpeedHackType detectionType = SpeedHackType.Tick;  // if detected then what kind of speed hack it was? by ticks or time?

            // check if speed hack was detected by system ticks count: Unity's ticks since start ran ahead of the device's
            if ((long)(Time.unscaledTime * TICKS_PER_SECOND) - unityTicksOnStart > (deltaDevTicks + TICK_THRESHOLD)) {
                // check if calculation interval >= minimum threshold = 1s
                if (prevIntervalTicks >= TICKS_PER_SECOND) {
                    ++tickErrorCount;   // increment speed hack detector triggered

                    // check if triggered enough times and cooldown time is allowed
                    if (tickCooldownCount >= tickCooldownLimit && tickErrorCount >= tickErrorLimit) {
                        detectionType = SpeedHackType.Tick;
                        detected = true;
                    }
                } else {
                    // accumulate delta ticks between each frame triggered before 1s threshold (condition)
                    prevIntervalTicks += deltaTUnityTicks;
                }
            } else if (tickErrorCount > 0) { // else reset error count
                tickErrorCount--;
                prevIntervalTicks = 0L;
            } else {
                prevIntervalTicks = 0L;
            }

            if (!detected) {
                long vulnerableTicks = (ticks - vulnerableTicksOnStart) / TimeSpan.TicksPerSecond;

                // reset ticks count on start once the threshold has passed without errors
                if (tickErrorCount == 0 && vulnerableTicks >= TIME_THRESHOLD) {
                    ResetStartTicks();
                }
            }

            if (!detected && prevServerTime > 0) {
                // difference of server and device time (seconds) when the server time came, in ticks
                long svrTicks = (long)(prevServerTime - prevClientTime) * TimeSpan.TicksPerSecond;

                // if trigger threshold reached
                if (Math.Abs(svrTicks) > TIME_THRESHOLD * TimeSpan.TicksPerSecond) {
                    // check if triggered enough times
                    if (++timeErrorCount >= timeErrorLimit && timeCooldownCount >= timeCooldownLimit) {
                        detected = true;
                        detectionType = SpeedHackType.Time;
                    }
                }
            }

            if (detected) {
                tickCooldownCount = 0;
                timeCooldownCount = 0;
                prevIntervalTicks = 0L;

                if (onDetected != null) onDetected(detectionType);
            }
        }

        void CheckTime_Internal(int _serverTime) {
            ++tickCooldownCount;
            ++timeCooldownCount;
            prevServerTime = _serverTime;
            prevClientTime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
        #endregion
    }
}
