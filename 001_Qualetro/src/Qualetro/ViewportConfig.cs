/*
 * Holds a public array of viewport rules on a SingletonSO-derived configuration type.
 */
namespace Qualetro
{
	public class ViewportConfig : SingletonSO<ViewportConfig>
	{
		public ViewportRule[] rules;
	}
}
