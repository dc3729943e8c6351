using UnityEngine;

namespace Essential.CascadeWindow
{
	/// <summary>
	/// Marks an object laid out inside a CascadeWindow.
	/// </summary>
	public class CascadeObjectExtend : MonoBehaviour
	{
	}
}
