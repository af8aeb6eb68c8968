// Stand-in for the Heyzap ad SDK, a service that can't be reached here: it keeps the publisher id
// and where the banner shows.
namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static string publisherId;

        public static void Start(string publisherId, int flags) => HeyzapAds.publisherId = publisherId;
    }

    public class HZBannerShowOptions
    {
        public const string POSITION_TOP = "top";
        public string Position;
    }

    public static class HZBannerAd
    {
        public static string position;

        public static void ShowWithOptions(HZBannerShowOptions options) => position = options.Position;
    }
}
