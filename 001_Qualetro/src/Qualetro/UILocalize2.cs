using UnityEngine;

namespace Qualetro
{
	[AddComponentMenu("NGUI/UI/Localize")]
	[RequireComponent(typeof(UnityEngine.MonoBehaviour))]
	[ExecuteInEditMode]
	public sealed class UILocalize2 : UnityEngine.MonoBehaviour
	{
		[SerializeField]
		private string key;
		private string keyValue;
		private string curValue;
	}
}
