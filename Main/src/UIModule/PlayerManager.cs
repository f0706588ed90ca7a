using Main.CoreModule;
using UnityEngine;

namespace Main.UIModule
{
    /// <summary>
    /// The items the player has selected.
    /// </summary>
    public class PlayerManager
    {
        public static PlayerManager Instance { get; } = new PlayerManager();

        /// <summary>
        /// A popsicle or hand picked in the store, or a popsicle in the popsicles menu, is the one
        /// the player uses.
        /// </summary>
        [RuntimeInitializeOnLoadMethod]
        private static void FollowSelections()
        {
            PopsiclesMenu.PopsicleSelected += id => ItemManager.Instance.SetActiveItem(new ItemInfo(ItemType.Popsicle, id));
            Store.PopsicleSelected += id => ItemManager.Instance.SetActiveItem(new ItemInfo(ItemType.Popsicle, id));
            Store.HandSelected += id => ItemManager.Instance.SetActiveItem(new ItemInfo(ItemType.Hand, id));
        }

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
