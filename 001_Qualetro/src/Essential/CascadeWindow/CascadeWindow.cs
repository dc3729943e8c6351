using UnityEngine;

namespace Essential.CascadeWindow
{
	/// <summary>
	/// The window whose cascaded objects a wrap content lays out; found as a parent of a CascadeObjectExtend.
	/// </summary>
	public class CascadeWindow : MonoBehaviour
	{
	}
}
