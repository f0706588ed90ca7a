using Main.CoreModule;

namespace Main.UIModule
{
    /// <summary>
    /// The items the player has selected.
    /// </summary>
    public class PlayerManager
    {
        public static PlayerManager Instance { get; } = new PlayerManager();

        public PlayerInfo GetPlayerInfo()
        {
            return new PlayerInfo
            {
                popsicleId = ItemManager.Instance.GetActiveItem(ItemType.Popsicle),
                handId = ItemManager.Instance.GetActiveItem(ItemType.Hand),
            };
        }

        public struct PlayerInfo
        {
            public int popsicleId;
            public int handId;
        }
    }
}
