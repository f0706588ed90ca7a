/*
 * Upgrade kinds. Their names are what upgrade_purchased events report.
 */
namespace Main.CoreModule
{
    public enum UpgradeType
    {
        Shield,
        OfflineEarnings,
        PopsicleValue,
    }
}
