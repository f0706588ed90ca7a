/*
 * Applies the GDPRSettings colours, border visibility, font and font scale to the dialog's images
 * and texts. Awake caches the settings and joins title and body texts into one array. Start adds a
 * temporary EventSystem if the scene has none, then formats once. OnDisable destroys only that
 * temporary EventSystem. UpdateFormatting needs Awake to have run first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LionStudios.Suite.GDPR
{
    public class GDPRView : MonoBehaviour
    {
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
            gdprSettings = GDPRSettings.Get();
            // Titles first, then body texts; the array is fixed here, so fonts and scale reach
            // only texts listed at Awake.
            fullTextList = titleTextList.Concat(textList).ToArray();
            // Sizes set in the editor count as scale 1.
            lastScale = 1f;
        }

        /// <summary>
        /// The dialog needs an EventSystem to take clicks; one is made for it when the scene has none.
        /// </summary>
        private void Start()
        {
            if (EventSystem.current == null)
            {
                _tmpEventSystem = new GameObject("EventSystem").AddComponent<EventSystem>();
            }
            UpdateFormatting();
        }

        private void OnDisable()
        {
            // Only the EventSystem made in Start is destroyed; one already in the scene is left
            // alone.
            if (_tmpEventSystem != null)
            {
                Destroy(_tmpEventSystem.gameObject);
                _tmpEventSystem = null;
            }
        }

        public void UpdateFormatting()
        {
            backgroundImageList.ForEach(image => image.color = gdprSettings.backgroundColor);
            secondaryImageList.ForEach(image => image.color = gdprSettings.secondaryColor);
            borderImageList.ForEach(image => image.enabled = gdprSettings.showBorders);
            titleTextList.ForEach(text => text.color = gdprSettings.titleFontColor);
            textList.ForEach(text => text.color = gdprSettings.baseFontColor);
            foreach (Text text in fullTextList)
            {
                text.font = gdprSettings.font;
            }
            ScaleFonts(gdprSettings.fontScale);
        }

        /// <summary>
        /// Font sizes are scaled from the last scale applied, so applying a scale twice does not compound.
        /// </summary>
        public void ScaleFonts(float newScale)
        {
            foreach (Text text in fullTextList)
            {
                // Example: size 20 at lastScale 1 with newScale 1.5 gives 30; a second call with
                // 1.5 gives 30 / 1.5 * 1.5 = 30.
                text.fontSize = Mathf.RoundToInt(text.fontSize / lastScale * newScale);
            }
            lastScale = newScale;
        }
    }
}
