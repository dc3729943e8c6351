/*
 * Reports app tracking authorization to callers through a static status and a completion callback.
 * status always reads as NOT_DETERMINED, the enum's zero member, and RequestTrackingAuthorization
 * hands that value at once, on the calling thread, to whatever handler is attached to
 * OnAuthorizationRequestDone.
 */
namespace Qualetro
{
    public class AppTrackingTransparency
    {
        public enum AuthorizationStatus
        {
            NOT_DETERMINED,
            RESTRICTED,
            DENIED,
            AUTHORIZED,
        }

        public static System.Action<AppTrackingTransparency.AuthorizationStatus> OnAuthorizationRequestDone;

        public static AppTrackingTransparency.AuthorizationStatus status
        {
            get
            {
                return default(AppTrackingTransparency.AuthorizationStatus);
            }
        }

        public static void UpdateConversionValue(int value)
        {
        }

        public static void RegisterAppForAdNetworkAttribution()
        {
        }

        public static void RequestTrackingAuthorization()
        {
            // With no handler attached, the request ends without reporting anything.
            if (OnAuthorizationRequestDone != null)
            {
                OnAuthorizationRequestDone(status);
            }
        }

        public static string IdentifierForAdvertising()
        {
            return null;
        }
    }
}
