/*
 * Exposes the level colours set in the Inspector through a static Instance that Awake assigns, so
 * the last LevelInfo to wake is the one reached.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    public class LevelInfo : MonoBehaviour
    {
        public static LevelInfo Instance;

        [SerializeField]
        private List<Color> levelColors;
        public List<Color> LevelColors => levelColors;

        private void Awake()
        {
            Instance = this;
        }
    }
}
