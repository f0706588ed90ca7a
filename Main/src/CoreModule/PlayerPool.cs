using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// The runners a freezer pulls in with the one it swaps.
    /// </summary>
    public class PlayerPool : MonoBehaviour
    {
        public static PlayerPool Instance;

        [SerializeField] private List<PlayerController> initialPlayers = new List<PlayerController>();

        public List<PlayerController> InitialPlayers => initialPlayers;

        public void ActivateInitialPlayer()
        {
            initialPlayers.ForEach(player => player.gameObject.SetActive(true));
        }

        private void Awake()
        {
            Instance = this;
        }
    }
}
