/// <summary>
/// The game's events for AppLovin, sent through the ad SDK.
/// </summary>
public static class AppLovinEventHandler
{
    private static bool initialized;

    public static void InitializeIfNeeded()
    {
        initialized = true;
    }

    public static void OnLevelIntro()
    {
        if (initialized)
        {
            MaxSdk.TrackEvent("level_intro");
        }
    }

    public static void OnNoPath()
    {
        if (initialized)
        {
            MaxSdk.TrackEvent("no_path");
        }
    }
}
