/*
 * Declares a named node with enter, update, exit and untyped-message callbacks.
 */
namespace Qualetro.FSM
{
	public interface IFsmNode
	{
		string Name { get; }

		void OnEnter();

		void OnUpdate();

		void OnExit();

		void OnHandleMessage(object message);
	}
}
