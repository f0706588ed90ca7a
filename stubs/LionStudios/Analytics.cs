// Stand-in for the LionStudios suite's analytics (LionStudios.Suite.Analytics): each event is logged.
namespace LionStudios.Suite.Analytics
{
    public static class LionAnalytics
    {
        public static void NewStarGameEvent(string name, string value)
        {
            UnityEngine.Debug.Log($"LionAnalytics: {name} {value}");
        }
    }
}
