// Stand-in for the Google Mobile Ads plugin's AdSize and AdPosition (an ad service, not rebuilt).
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }
}
