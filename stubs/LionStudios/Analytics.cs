// Stand-in for the LionStudios suite's analytics (LionStudios.Suite.Analytics): its members come with the code that calls them.
namespace LionStudios.Suite.Analytics
{
    public static class LionAnalytics
    {
    }
}
