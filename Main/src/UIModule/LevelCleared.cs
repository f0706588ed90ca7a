/*
 * Shows a level-cleared banner when the game enters GameWin and hides it on any other state. The
 * level text and the stamp each shrink from 50 times their size to normal, with the stamp starting
 * 0.3 s later. The stamp also gets a random tilt. Instance points at the most recently awakened
 * copy.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using LionStudios.Suite.Analytics;
using Main.CoreModule;

namespace Main.UIModule
{
    public class LevelCleared : MonoBehaviour
    {
        public static LevelCleared Instance;

        [SerializeField]
        private GameObject content;

        [SerializeField]
        private TextMeshProUGUI textMesh;

        [SerializeField]
        private Transform stamp;

        [SerializeField]
        private CanvasGroup canvasGroup;

        public void Show()
        {
            content.SetActive(true);
        }

        void Awake()
        {
            Instance = this;
            content.SetActive(false);
        }

        void OnEnable()
        {
            GameController.StateUpdated += OnGameStateUpdated;
        }

        void OnDisable()
        {
            GameController.StateUpdated -= OnGameStateUpdated;
        }

        /// <summary>
        /// A won level shows the banner: the level's name lands, then the stamp.
        /// </summary>
        void OnGameStateUpdated(GameState gameState)
        {
            if (gameState != GameState.GameWin)
            {
                content.SetActive(false);
                return;
            }
            Show();
            textMesh.text = "LEVEL " + LevelManager.Level;
            canvasGroup.alpha = 1f;
            StartCoroutine(AnimateRoutine(textMesh.transform, 0f));
            StartCoroutine(AnimateRoutine(stamp, 0.3f));
            StartCoroutine(AnimateStampRoutine());
        }

        /// <summary>
        /// Scale is set to 50 before the delay, so a delayed target sits oversized until it starts
        /// shrinking. Each frame closes a 10·deltaTime fraction of the gap, which is one sixth at
        /// 60 fps, so 50 comes within 0.01 of 1 after about 47 frames, under 0.8 s.
        /// </summary>
        IEnumerator AnimateRoutine(Transform target, float delay)
        {
            target.transform.localScale = Vector3.one * 50f;

            float lerper = 0;
            while (lerper < delay)
            {
                lerper += Time.deltaTime;
                yield return null;
            }

            // Lerp only approaches 1 asymptotically, so the loop stops once x is within 0.01 of 1
            // and scale is then snapped to exactly one.
            while (target.transform.localScale.x > 1.01f)
            {
                target.transform.localScale = Vector3.Lerp(target.transform.localScale, Vector3.one, Time.deltaTime * 10f);

                yield return null;
            }

            target.transform.localScale = Vector3.one;

            yield return null;
        }

        IEnumerator AnimateStampRoutine()
        {
            // A new tilt is picked on each win, between -30 and 30 degrees about z, and applied at
            // once.
            Vector3 finalAngle = new Vector3(0f, 0f, Random.Range(-30f, 30f));

            stamp.transform.localEulerAngles = finalAngle;
            yield return null;
        }
    }
}
