/*
 * Upgrade offer states: rewarded video, coins, or maxed.
 */
namespace Main.UIModule
{
    public enum UpgradeState
    {
        RewardedVideo,
        Coins,
        Maxed,
    }
}
