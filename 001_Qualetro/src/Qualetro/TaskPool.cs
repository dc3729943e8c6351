using System;
using System.Collections.Generic;

namespace Qualetro
{
	/// <summary>
	/// Delayed calls owned by one object. Clear stops the ones still waiting, so none fires after
	/// its owner is gone.
	/// </summary>
	public class TaskPool
	{
		public Task DelayedCall(float seconds, Action action)
		{
			this.tasks.RemoveAll((Task task) => task.isDone);
			Task delayed = Task.Delay(seconds, action);
			this.tasks.Add(delayed);
			return delayed;
		}

		public void Clear()
		{
			for (int i = 0; i < this.tasks.Count; i++)
			{
				this.tasks[i].Stop();
			}
			this.tasks.Clear();
		}

		private readonly List<Task> tasks = new List<Task>();
	}
}
