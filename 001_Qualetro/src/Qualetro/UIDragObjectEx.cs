using UnityEngine;

namespace Qualetro
{
	/// <summary>
	/// Drag handle of a panel; the panel sets itself as the owner when it is pushed.
	/// </summary>
	public class UIDragObjectEx : MonoBehaviour
	{
		public UIPanelController panelController;
	}
}
