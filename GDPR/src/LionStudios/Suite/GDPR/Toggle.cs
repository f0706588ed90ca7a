/*
 * Shows one of two child objects for an on/off value that it reads and writes only through the
 * delegates passed to Init; a click flips the value, writes it back and redraws.
 */
using UnityEngine.EventSystems;

namespace LionStudios.Suite.GDPR
{
    using UnityEngine;
    using System;

    [Serializable]
    public class Toggle : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        public GameObject on;
        [SerializeField]
        public GameObject off;

        event Func<bool> _GetState;
        event Action<bool> _SetState;
        /// <summary>
        /// Stays false until Init, so RefreshView and OnEnable do nothing before the delegates
        /// exist.
        /// </summary>
        bool _Initialized = false;

        public void Init(Func<bool> GetState, Action<bool> SetState)
        {
            _GetState = GetState;
            _SetState = SetState;
            _Initialized = true;
            RefreshView();
        }

        public void RefreshView()
        {
            if (_Initialized)
            {
                UpdateView(_GetState());
            }
        }

        /// <summary>
        /// Unity calls this on every enable, not just once.
        /// </summary>
        public void OnEnable()
        {
            RefreshView();
        }

        void UpdateView(bool state)
        {
            // Exactly one object is active: true shows on, false shows off.
            on.SetActive(state);
            off.SetActive(!state);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Reads the value through the getter rather than the view, so a value changed
            // elsewhere is still flipped correctly; Init must have run first, since this path does
            // not check _Initialized.
            bool state = !_GetState();
            _SetState(state);
            UpdateView(state);
        }
    }
}
