using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace Main.CoreModule {
    public class Splash : MonoBehaviour {
        
        /// <summary>
        /// The first Splash to wake becomes the shared instance; later ones never replace it.
        /// </summary>
        public static Splash Instance;
        
        [SerializeField] private GameObject content;
        /// <summary>
        /// Only this class can set IsShowing, so callers can read the splash state but not change
        /// it.
        /// </summary>
        public bool IsShowing { get; private set; }

        private void Awake() {
            if (Instance == null) Instance = this;
        }

        /// <summary>
        /// The splash stays up for the first second of the game, then gives way.
        /// </summary>
        private IEnumerator Start() {
            IsShowing = true;
            content.SetActive(true);
            yield return new WaitForSecondsRealtime(1f);
            content.SetActive(false);
            IsShowing = false;
        }
    }
}
