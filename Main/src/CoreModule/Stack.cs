using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// The player's stack as the stations feel it; a dipping pool it enters dips every popsicle.
    /// </summary>
    public class Stack : MonoBehaviour
    {
        public bool ReadyToCollect => Player.Instance.Length > 0;

        public DippingPoolHalf DippingPool
        {
            set
            {
                foreach (Transform popsicle in Player.Instance.Content)
                {
                    popsicle.GetComponent<Popsicle>().AddSauce(value.Sauce);
                }
            }
        }
    }
}
