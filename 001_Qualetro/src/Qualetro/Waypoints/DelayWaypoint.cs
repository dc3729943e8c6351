using UnityEngine;

namespace Qualetro.Waypoints
{
	/// <summary>
	/// Each GameObject carrying this component sets its own pause length in the scene.
	/// </summary>
	public class DelayWaypoint : MonoBehaviour
	{
		// Token: 0x04000E19 RID: 3609
		public float duration;
	}
}
