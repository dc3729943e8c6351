/*
 * Runs an action after a given number of frames inside a Task coroutine, with the timing deciding
 * what each frame's wait is.
 */
using System;
using System.Collections;
using UniRx.Async;
using UnityEngine;

namespace Qualetro
{
	/// <summary>
	/// The object, kept across scene loads, that runs every Task's coroutine.
	/// </summary>
	public sealed class CoroutineManager : SingletonMB<CoroutineManager>
	{
		public static Task DelayFrame(Action action, int frame, PlayerLoopTiming timing = PlayerLoopTiming.Update)
		{
			return new Task(CoroutineManager.WaitFrames(action, frame, timing)).Start();
		}

		private static IEnumerator WaitFrames(Action action, int frame, PlayerLoopTiming timing)
		{
			// The post-decrement waits exactly frame times: with 2, it yields twice and then acts.
			// With zero or a negative count, the action runs without yielding.
			while (frame-- > 0)
			{
				// FixedUpdate waits for the next physics step, PostLateUpdate waits for the end of
				// the frame, and any other timing waits for the next Update.
				if (timing == PlayerLoopTiming.FixedUpdate)
				{
					yield return new WaitForFixedUpdate();
				}
				else if (timing == PlayerLoopTiming.PostLateUpdate)
				{
					yield return new WaitForEndOfFrame();
				}
				else
				{
					yield return null;
				}
			}
			action();
		}
	}
}
