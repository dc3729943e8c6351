using System;
using System.Collections;

namespace Qualetro
{
	public static class UniTaskEx
	{
		/// <summary>
		/// A task that is already done, to Concat others onto.
		/// </summary>
		public static Task Null()
		{
			return new Task(delegate
			{
			}).Start();
		}

		/// <summary>
		/// Calls action once task is done: at once if it is done already, never if it was stopped.
		/// </summary>
		public static void CallWithoutBoxing(Task task, Action action)
		{
			new Task(UniTaskEx.WaitThenCall(task, action)).Start();
		}

		private static IEnumerator WaitThenCall(Task task, Action action)
		{
			while (!task.isDone)
			{
				yield return null;
			}
			action();
		}
	}
}
