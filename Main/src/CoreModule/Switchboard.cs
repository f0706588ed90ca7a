using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace Main.CoreModule
{
    /// <summary>
    /// The level's channels: each lever takes its own.
    /// </summary>
    public class Switchboard
    {
        public static Switchboard Instance { get; } = new Switchboard();

        private readonly HashSet<string> connected = new HashSet<string>();

        private Switchboard()
        {
            SceneManager.sceneLoaded += (scene, mode) => connected.Clear();
        }

        /// <summary>
        /// False when the channel is taken already in this level.
        /// </summary>
        public bool TryConnect(string channel)
        {
            return connected.Add(channel);
        }
    }
}
