namespace Main.CoreModule
{
    public static partial class RewardsInfo
    {
        private static RewardsData rewardsData = BinarySerializer.Read<RewardsData>(Path);
    }
}
