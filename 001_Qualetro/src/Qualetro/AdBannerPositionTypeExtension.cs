/*
 * Maps the game's banner position onto the position type of Google Mobile Ads.
 */
using GoogleMobileAds.Api;

namespace Qualetro
{
	public static class AdBannerPositionTypeExtension
	{
		public static AdPosition ToBannerPosition(this AdBannerPositionType position)
		{
			// Any value other than Top maps to Bottom.
			return (position == AdBannerPositionType.Top) ? AdPosition.Top : AdPosition.Bottom;
		}
	}
}
