// Stand-in for the NiceVibrations haptics plug-in (MoreMountains.NiceVibrations): its members come with the code that calls them.
namespace MoreMountains.NiceVibrations
{
    public static class MMVibrationManager
    {
    }
}
