/*
 * Queues draw actions in call order on the instance reached through the static Instance property.
 */
using System;
using System.Collections.Generic;

namespace Qualetro
{
	public sealed class GizmosDrawer : SingletonMB<GizmosDrawer>
	{
		private Queue<Action> drawQueue = new Queue<Action>();

		public static void Enqueue(Action action)
		{
			Instance.drawQueue.Enqueue(action);
		}
	}
}
