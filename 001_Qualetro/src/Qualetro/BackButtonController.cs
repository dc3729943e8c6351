using UnityEngine;

namespace Qualetro
{
	[AddComponentMenu("Qualetro/Utility/BackButtonController")]
	public class BackButtonController : UnityEngine.MonoBehaviour
	{
		private IBackButtonTarget backButtonTarget;
	}
}
