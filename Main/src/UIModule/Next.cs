/*
 * Show activates the content and runs a 0.75 s wait that does nothing else. GoNext advances from
 * the popsicle tutorial only when a GameProgressionManager exists, and otherwise does nothing.
 */
using System.Collections;
using Main.Extensions;
using Main.Managers;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace Main.UIModule
{
    public class Next : MonoBehaviour
    {
        [SerializeField] private GameObject content;
        
        public void Show()
        {
            this.content.SetActive(true);
            this.StartCoroutine(this.AnimateInRoutine());
        }

        public void GoNext()
        {
            if (GameProgressionManager.Exists)
            {
                GameProgressionManager.Instance.ProgressFromPopsicleTutorial();
            }
        }

        private IEnumerator AnimateInRoutine()
        {
            yield return new WaitForSeconds(0.75f);
        }
    }
}
