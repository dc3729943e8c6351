/*
 * Checks that SpeedHackDetector reports through the callback given to StartDetection: Tick when
 * frames outrun the wall clock, and Time when a server time disagrees. Each test stops detection
 * in finally so a failed assert cannot leave it reporting into later tests.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class SpeedHackTests : EngineTest
    {
        private readonly List<SpeedHackType> found = new List<SpeedHackType>();

        private static int Now => (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>
        /// Sleeps 17 ms before each frame, about 60 frames a second, so game time and real time
        /// advance together.
        /// </summary>
        private static void RunFramesInRealTime(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Thread.Sleep(17);
                EngineHost.RunFrame();
            }
        }

        [Fact]
        public void GameClockRunningAheadOfTheDeviceIsReported()
        {
            SpeedHackDetector.StartDetection(found.Add);
            try
            {
                // 300 frames run back to back take far less real time than the game time they
                // advance.
                EngineHost.RunFrames(300);
                Assert.Contains(SpeedHackType.Tick, found);
            }
            finally
            {
                SpeedHackDetector.StopDetection();
            }
        }

        [Fact]
        public void HonestRunStaysSilentUntilTheServerTimeDisagrees()
        {
            SpeedHackDetector.StartDetection(found.Add);
            try
            {
                SpeedHackDetector.CheckTime(Now);
                RunFramesInRealTime(90);
                Assert.Empty(found);

                // A server time one hour behind yields exactly one Time report within five frames.
                SpeedHackDetector.CheckTime(Now - 3600);
                RunFramesInRealTime(5);
                Assert.Equal(new[] { SpeedHackType.Time }, found);
            }
            finally
            {
                SpeedHackDetector.StopDetection();
            }
        }
    }
}
