// Stand-in for the Google Mobile Ads plugin's AdRequest (an ad service, not rebuilt): a request carries its test devices and extras.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public List<string> TestDevices { get; } = new List<string>();

        public Dictionary<string, string> Extras { get; } = new Dictionary<string, string>();

        public class Builder
        {
            private readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.TestDevices.Add(deviceId);
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                request.Extras[key] = value;
                return this;
            }

            public AdRequest Build()
            {
                return request;
            }
        }
    }
}
