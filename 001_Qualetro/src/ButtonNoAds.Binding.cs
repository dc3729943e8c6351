using Qualetro;
using UnityEngine;

/// <summary>
/// The button follows the NO_ADS binding.
/// </summary>
public partial class ButtonNoAds : BindGameObjectToggle
{
	private ButtonNoAds()
	{
		bindingType = BindingDataType.NO_ADS;
	}
}
