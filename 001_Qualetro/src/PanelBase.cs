/*
 * Base for UI panels that adds Inspector flags for banner-ad handling on top of UIPanelController;
 * both overrides only forward to the base class.
 */
using Qualetro;
using UnityEngine;

public class PanelBase : UIPanelController
{
	[Space][SerializeField]
	protected bool showBannerAd = false;
	[SerializeField]
	protected bool destroyBannerAd = false;
	[SerializeField]
	protected bool forceReloadBannerAd = false;
	[SerializeField]
	protected bool hideBannerAdOnDisable = false;

	protected bool canShowBannerAd {
		get {
			// Always true, so a check on this property never blocks a banner.
			return true;
		}
	}
	
	public override void OnBecameTopPanel()
	{
		base.OnBecameTopPanel();
	}

	protected override void OnShow(bool stateChanged)
	{
		base.OnShow(stateChanged);
	}
}
