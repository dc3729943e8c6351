/*
 * Button that, on top of the usual NGUI state handling, swaps between a normal child object and a
 * disabled one.
 */
using UnityEngine;

namespace Qualetro
{
	[RequireComponent(typeof(Collider))]
	[AddComponentMenu("NGUI/Interaction/Button")]
	public class UIButton2 : UIButton
	{
		public override void SetState(UIButtonColor.State state, bool immediate)
		{
			base.SetState(state, immediate);
			// Switches on base.state after the base call; Hover and Pressed match no case, so both
			// objects keep their last setting.
			switch (base.state)
			{
			case UIButtonColor.State.Normal:
				this.normalWidget.ToggleActive(true);
				this.disabledWidget.ToggleActive(false);
				break;
			case UIButtonColor.State.Disabled:
				this.normalWidget.ToggleActive(false);
				this.disabledWidget.ToggleActive(true);
				break;
			}
		}

		protected override void OnDisable()
		{
			base.OnDisable();
		}

		[SerializeField]
		private GameObject normalWidget;

		[SerializeField]
		private GameObject disabledWidget;
	}
}
