/*
 * Bobs a UI element vertically from the anchored position captured in Awake, following a cosine
 * whose phase is reset each time the component is enabled.
 */
using System;
using UnityEngine;

namespace Main.CoreModule {
    public class ArrowAnimator : MonoBehaviour 
    {
        [SerializeField] private RectTransform rectTransform;
        [SerializeField] private float speed;
        [SerializeField] private Vector2 offset;

        private float birthTimeStamp;
        private Vector2 basePosition;

        private void Awake()
        {
            basePosition = rectTransform.anchoredPosition;
        }

        private void OnEnable()
        {
            birthTimeStamp = Time.time * 2.0f + (float)Math.PI / 2.0f;
        }

        private void Update()
        {
            // The cosine term maps into 0 to -1, so y swings between the base and the base minus
            // offset.y, and offset.x is dropped.
            rectTransform.anchoredPosition = basePosition + new Vector2(0.0f, (offset * (-((float)Math.Cos(Time.time * speed + birthTimeStamp) + 1.0f) / 2.0f)).y);
        }
    }
}
