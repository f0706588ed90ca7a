using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Main.CoreModule {
    public class TransitionsHandler : MonoBehaviour {
         
        /// <summary>
        /// The first handler to wake becomes the shared instance; duplicates stay but are never
        /// used through it.
        /// </summary>
        public static TransitionsHandler Instance;
        [SerializeField] private Image overlay;
        public bool IsShowing { get; private set; }
        /// <summary>
        /// Each call starts its own coroutine, so a second call during a transition overlaps the
        /// first.
        /// </summary>
        public void Transition(LevelType levelType) {
            StartCoroutine(TransitionRoutine(levelType));
        }
        
        private void Awake() {
            if (Instance == null) Instance = this;
        }
        
        private IEnumerator TransitionRoutine(LevelType levelType) {
            return null;
        }
    }
}
