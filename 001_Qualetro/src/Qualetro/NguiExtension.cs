using System.Collections;

namespace Qualetro
{
	/// <summary>
	/// The project's members on NGUI types: a tween's play as a Task, and the count of enabled
	/// UI cameras.
	/// </summary>
	public static class NguiExtension
	{
		extension(UITweener tween)
		{
			/// <summary>
			/// Done when the play started by PlayForward ends.
			/// </summary>
			public Task openningTask => NguiExtension.WhilePlaying(tween);

			/// <summary>
			/// Done when the play started by PlayReverse ends.
			/// </summary>
			public Task closingTask => NguiExtension.WhilePlaying(tween);
		}

		extension(UICamera)
		{
			public static int EnabledCount => UICamera.list.Count;
		}

		public static Task PlayForwardTask(this UITweener tween)
		{
			tween.PlayForward();
			return tween.openningTask;
		}

		private static Task WhilePlaying(UITweener tween)
		{
			return new Task(NguiExtension.WaitWhileEnabled(tween)).Start();
		}

		// A looping tween has no end: its task is done at once.
		private static IEnumerator WaitWhileEnabled(UITweener tween)
		{
			while (tween != null && tween.enabled && tween.style == UITweener.Style.Once)
			{
				yield return null;
			}
		}
	}
}
