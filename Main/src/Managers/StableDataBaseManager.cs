/*
 * Holds fixed reward amounts for each popsicle preparation step in one eagerly created Instance,
 * reached as Instance.GameData.RewardData.Popsicle.
 */
namespace Main.Managers
{
    /// <summary>
    /// The game's fixed data: what each popsicle preparation step earns.
    /// </summary>
    public class StableDataBaseManager
    {
        public static StableDataBaseManager Instance { get; } = new StableDataBaseManager();

        public GameDataModel GameData { get; } = new GameDataModel();

        public class GameDataModel
        {
            public RewardDataModel RewardData { get; } = new RewardDataModel();
        }

        public class RewardDataModel
        {
            public PopsicleRewards Popsicle { get; } = new PopsicleRewards();
        }

        public class PopsicleRewards
        {
            /// <summary>
            /// These are public, writable fields. The whole chain is created once, so a change made
            /// through Instance is seen by every reader.
            /// </summary>
            public float Mold = 1f;
            public float Pouring = 2f;
            public float Frozen = 2f;
            public float Topping = 3f;
            public float Sauce = 3f;
            public float Fruit = 3f;
            public float Decorating = 3f;
        }
    }
}
