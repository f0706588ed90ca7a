using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// One popsicle of the player's stack, made by the distributor to an order.
    /// </summary>
    public class Popsicle : MonoBehaviour
    {
        public PopsicleOrder Order { get; private set; }

        public void Init(int index, PopsicleOrder order, PopsiclesDistributor distributor)
        {
            Order = order;
        }
    }
}
