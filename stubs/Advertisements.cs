// Stand-in for the Unity Ads service, which can't be reached here: it keeps the game id, is ready
// once initialized, and counts the ads that would have played.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static string gameId;
        public static int shown;

        public static void Initialize(string gameId) => Advertisement.gameId = gameId;
        public static bool IsReady() => gameId != null;
        public static void Show() => shown++;
    }
}
