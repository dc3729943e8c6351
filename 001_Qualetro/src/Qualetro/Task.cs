using System;
using System.Collections;
using UnityEngine;

namespace Qualetro
{
	/// <summary>
	/// A delayed call or coroutine run on CoroutineManager's object. Start runs it; Stop ends it
	/// early, so its action never fires, but onEnd still runs. Concat gives a task that is done
	/// once both are done; a stopped task is never done.
	/// </summary>
	public class Task
	{
		public Task(Action action) : this(Task.Call(action))
		{
		}

		public Task(IEnumerator routine)
		{
			this.routine = routine;
		}

		public bool isRunning { get; private set; }

		public bool isDone { get; private set; }

		public Task Start()
		{
			if (!this.isRunning && !this.isDone && !this.ended)
			{
				this.isRunning = true;
				this.owner = CoroutineManager.Instance;
				this.coroutine = this.owner.StartCoroutine(this.Run());
			}
			return this;
		}

		public void Stop()
		{
			if (this.isRunning)
			{
				this.isRunning = false;
				if (this.owner != null && this.coroutine != null)
				{
					this.owner.StopCoroutine(this.coroutine);
				}
				this.End();
			}
		}

		public Task Concat(Task other)
		{
			return new Task(Task.WaitAll(this, other)).Start();
		}

		public static Task Delay(float seconds, Action onDone, Action onEnd = null)
		{
			Task task = new Task(Task.Wait(seconds, onDone));
			task.onEnd = onEnd;
			return task.Start();
		}

		private IEnumerator Run()
		{
			yield return this.routine;
			this.isRunning = false;
			this.isDone = true;
			this.End();
		}

		private void End()
		{
			if (!this.ended)
			{
				this.ended = true;
				if (this.onEnd != null)
				{
					this.onEnd();
				}
			}
		}

		private static IEnumerator Call(Action action)
		{
			action();
			yield break;
		}

		private static IEnumerator Wait(float seconds, Action onDone)
		{
			yield return new WaitForSeconds(seconds);
			onDone();
		}

		private static IEnumerator WaitAll(Task first, Task second)
		{
			while (!first.isDone || !second.isDone)
			{
				yield return null;
			}
		}

		private readonly IEnumerator routine;

		private MonoBehaviour owner;

		private Coroutine coroutine;

		private Action onEnd;

		private bool ended;
	}
}
