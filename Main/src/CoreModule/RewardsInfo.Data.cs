/*
 * Keeps RewardsInfo's rewards data, read with JsonStorage from Path when the type initializes.
 */
namespace Main.CoreModule
{
    public static partial class RewardsInfo
    {
        private static RewardsData rewardsData = JsonStorage.Read<RewardsData>(Path);
    }
}
