// Stand-in for the LionStudios suite's analytics (LionStudios.Suite.Analytics): each event is logged.
namespace LionStudios.Suite.Analytics
{
    public static class LionAnalytics
    {
        public static void NewStarGameEvent(string name, string value)
        {
            UnityEngine.Debug.Log($"LionAnalytics: {name} {value}");
        }

        public enum GAProgressionStatus
        {
            Complete,
        }

        public static class GameAnalytics
        {
            public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, string progression04, int score)
            {
                UnityEngine.Debug.Log($"LionAnalytics: progression {status} {progression01} {progression03} {score}");
            }
        }

        /// <summary>
        /// Remote A/B strings; with no remote test running each key stands for itself.
        /// </summary>
        public static class ABManager
        {
            public static string GetString(string key)
            {
                return key;
            }
        }
    }
}
