// Stand-in for the Google Mobile Ads plugin's MobileAds (an ad service, not rebuilt): initialisation succeeds at once.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(Action<InitializationStatus> initCompleteAction)
        {
            initCompleteAction(new InitializationStatus());
        }
    }

    public class InitializationStatus
    {
    }
}
