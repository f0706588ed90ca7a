using System.Collections.Generic;
using System.Linq;

namespace Main.CoreModule
{
    /// <summary>
    /// The container being filled: the front popsicle of the player's stack, and what it has taken in.
    /// A collected mold starts a new, empty container.
    /// </summary>
    public class CurrentPickingContainerModel
    {
        public static CurrentPickingContainerModel Instance { get; } = new CurrentPickingContainerModel();

        private readonly List<object> collectedItems = new List<object>();

        public IEnumerable<object> CollectedItems => collectedItems;

        private CurrentPickingContainerModel()
        {
            LevelMapper.LevelUnpacked += collectedItems.Clear;
            CollectableMold.Collected += mold => collectedItems.Clear();
        }

        /// <summary>
        /// A cone (its rank) or frozen yogurt the container takes counts as it sets off to the player, so
        /// one checked while it flies sees it.
        /// </summary>
        public void Take(object item)
        {
            collectedItems.Add(item);
        }

        /// <summary>
        /// A mold is always taken: it becomes the next container on the player's stack.
        /// </summary>
        public bool AllowContainer(Sauce sauceType, PopsicleType moldType, out int index)
        {
            index = Player.Instance.Length;
            return true;
        }

        /// <summary>
        /// A container takes one cone.
        /// </summary>
        public bool AllowContainer(int rank, out int index)
        {
            index = Player.Instance.Length - 1;
            return index >= 0 && !collectedItems.OfType<int>().Any();
        }

        /// <summary>
        /// Frozen yogurt goes on the container's cone, if it has one (mappedCone is its rank, else -1).
        /// </summary>
        public bool AllowContainer(FrozenYogurt frozenYogurt, out int index, out int mappedCone)
        {
            index = Player.Instance.Length - 1;
            mappedCone = collectedItems.OfType<int>().DefaultIfEmpty(-1).First();
            return index >= 0;
        }
    }
}
