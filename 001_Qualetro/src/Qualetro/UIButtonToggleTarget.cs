/*
 * Flips a target object each time the button on this object is clicked.
 */
using UnityEngine;

namespace Qualetro
{
	[RequireComponent(typeof(BoxCollider))]
	[AddComponentMenu("NGUI/Interaction/Check Toggle")]
	public sealed partial class UIButtonToggleTarget : MonoBehaviour
	{
		private void Start()
		{
			if (this.target == null)
			{
				Debug.LogWarning("请设置目标物体", this);
				return;
			}
			// Registered in Start only when target is set, and not as one-shot, so every click
			// toggles the target.
			EventDelegate.Add(base.GetComponent<UIButton>().onClick, new EventDelegate.Callback(this.OnClick_Toggle), false);
		}

		private void OnClick_Toggle()
		{
			this.target.ToggleActive();
		}

		[SerializeField]
		private GameObject target;
	}
}
