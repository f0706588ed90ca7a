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
        bool _Initialized = false;

        public void Init(Func<bool> GetState, Action<bool> SetState)
        {
        }

        public void RefreshView()
        {
            
        }

        /// <summary>
        /// Unity calls this on every enable, not just once.
        /// </summary>
        public void OnEnable()
        {
            
        }

        void UpdateView(bool state)
        {
           
        }

        public void OnPointerClick(PointerEventData eventData)
        {
        }
    }
}
