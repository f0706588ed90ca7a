/*
 * Gives other code read-only access to a character's hand transform and animator, both assigned in
 * the inspector.
 */
using UnityEngine;

namespace Main.CoreModule
{
    public class FinishLineCharacter : MonoBehaviour
    {
        [SerializeField] 
        private Transform handTransform;
        
        [SerializeField] 
        private Animator animator;
        
        public Transform HandTransform => handTransform;
        public Animator Animator => animator;
    }
}
