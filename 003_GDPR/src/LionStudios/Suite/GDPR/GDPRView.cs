using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LionStudios.Suite.GDPR
{
    /// <summary>
    /// Unity calls Awake before Start, and calls OnDisable when the object is deactivated or
    /// destroyed.
    /// </summary>
    public class GDPRView : MonoBehaviour
    {
        /// <summary>
        /// These private lists are serialized, so they are filled in the Inspector.
        /// </summary>
        [SerializeField] private List<Image> backgroundImageList;
        [SerializeField] private List<Image> secondaryImageList;
        [SerializeField] private List<Image> borderImageList;
        [SerializeField] private List<Text> titleTextList;
        [SerializeField] private List<Text> textList;

        private BribeNor.BribeNorSettings lionSettings;
        private GDPRSettings gdprSettings;
        private Text[] fullTextList;
        private float lastScale;
        private EventSystem _tmpEventSystem;

        private void Awake()
        {
        }

        private void Start()
        {
        }

        private void OnDisable()
        {
        }

        public void UpdateFormatting()
        {
        }

        public void ScaleFonts(float newScale)
        {
        }
    }
}
