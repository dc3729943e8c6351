/*
 * Declares a binding that reports its enabled state and listener count, toggles duplicate
 * listeners, and is switched by Enable.
 */
namespace Qualetro.Relays
{
	public interface IRelayBinding
	{
		bool enabled { get; }

		bool allowDuplicates { get; set; }

		uint listenerCount { get; }

		bool Enable(bool enable);
	}
}
