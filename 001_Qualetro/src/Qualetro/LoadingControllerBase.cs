/*
 * Exposes the loading state publicly; only subclasses may change it.
 */
namespace Qualetro
{
	public class LoadingControllerBase : UnityEngine.MonoBehaviour
	{
		public LoadingState state { get; protected set; }
	}
}
