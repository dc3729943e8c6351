using UnityEngine;

namespace Qualetro
{
	/// <summary>
	/// Sends the device back key (Escape) to the top panel of the navigation, or, with no panel open,
	/// to the back-button target on this object (the scene).
	/// </summary>
	[AddComponentMenu("Qualetro/Utility/BackButtonController")]
	public class BackButtonController : UnityEngine.MonoBehaviour
	{
		[SerializeField]
		private UINavigationController navigationController;

		private IBackButtonTarget backButtonTarget;

		private void Awake()
		{
			this.backButtonTarget = base.GetComponent<IBackButtonTarget>();
		}

		private void Update()
		{
			if (!Input.GetKeyDown(KeyCode.Escape))
			{
				return;
			}
			IBackButtonTarget target = this.backButtonTarget;
			if (this.navigationController != null && this.navigationController.topPanel != null)
			{
				target = this.navigationController.topPanel;
			}
			if (target != null)
			{
				target.GoBack();
			}
		}
	}
}
