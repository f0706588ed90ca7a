// Stand-in for the LionStudios suite's analytics (LionStudios.Suite.Analytics, LionStudios.SDK.Analytics): each event is logged; consent is read from the suite's privacy record.
namespace LionStudios.Suite.Analytics
{
    public enum AdAnalyticSenderCause
    {
        EndOfLevelDefeat,
    }

    public static class LionAnalytics
    {
        public static void NewStarGameEvent(string name, string value)
        {
            UnityEngine.Debug.Log($"LionAnalytics: {name} {value}");
        }

        /// <summary>
        /// Whether consent rules apply to the player: as the suite starts with them ($GAME_GDPR_APPLIES, true unless false).
        /// </summary>
        public static class GDPR
        {
            public static bool IsGDPRMandatory()
            {
                return System.Environment.GetEnvironmentVariable("GAME_GDPR_APPLIES") != "false";
            }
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

namespace LionStudios.SDK
{
    public static class Analytics
    {
        /// <summary>
        /// Where consent rules do not apply ($GAME_GDPR_APPLIES false), consent is not needed; otherwise it is the
        /// analytics consent the player gave, as the suite keeps it (its privacy record under GAME_DATA_DIR).
        /// </summary>
        public static bool HasConsent()
        {
            if (System.Environment.GetEnvironmentVariable("GAME_GDPR_APPLIES") == "false")
            {
                return true;
            }
            string record = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "GDPRPersistentData.json");
            return System.IO.File.Exists(record)
                && System.Text.Json.JsonDocument.Parse(System.IO.File.ReadAllText(record)).RootElement.TryGetProperty("analytics", out System.Text.Json.JsonElement analytics)
                && analytics.GetBoolean();
        }
    }
}
