/*
 * Shows a text message each time a restore of purchases begins. The text appears while shrinking
 * toward a third of its size, stays up for several seconds, then fades and hides, and is reset for
 * the next restore.
 */
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Main.UIModule
{
    public class RestoringPurchases : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI textMesh;

        private void OnEnable()
        {
            IAPManager.BeginRestorePurchases += OnRestorePurchasesBegin;
        }
        
        private void OnDisable()
        {
            IAPManager.BeginRestorePurchases -= OnRestorePurchasesBegin;
        }
        
        private void OnRestorePurchasesBegin()
        {
            // Started by name, so the routine must stay a method of this component with exactly
            // that name.
            StartCoroutine(nameof(AnimateRoutine));
        }

        private IEnumerator AnimateRoutine()
        {
            textMesh.transform.DOScale(0.333f, 3f).SetEase(Ease.OutSine);
            textMesh.gameObject.SetActive(true);
            
            // After this real-time wait FadeOutRoutine adds its own 2.5 s, so the text stays up
            // about 7.5 s before its 0.25 s fade.
            yield return new WaitForSecondsRealtime(5f);
           
            StartCoroutine(nameof(FadeOutRoutine));
        }
        
        private IEnumerator AnimateScaleRoutine()
        {
            textMesh.transform.DOScale(0.333f, 3f).SetEase(Ease.OutSine);
            textMesh.gameObject.SetActive(true);
            
            yield return new WaitForSecondsRealtime(5f);
            
            // Unlike AnimateRoutine, this routine grows the text back to full size over three
            // seconds while the fade-out waits.
            textMesh.transform.DOScale(1f, 3f).SetEase(Ease.InSine);
            StartCoroutine(nameof(FadeOutRoutine));
        }
        
        
        /// <summary>
        /// Fades the text and its outline, hides the text (this object stays, listening for the
        /// next restore), then restores full color, outline alpha and a scale tween from zero so
        /// the next run starts from the same look.
        /// </summary>
        private IEnumerator FadeOutRoutine()
        {
            yield return new WaitForSecondsRealtime(2.5f);
            
            textMesh.DOFade(0f, 0.25f);
            textMesh.outlineColor = new Color(0.364f, 0.364f, 0.364f, 0f);
            yield return new WaitForSecondsRealtime(0.25f);
            
            textMesh.gameObject.SetActive(false);
            
            textMesh.color = Color.white;
            textMesh.outlineColor = new Color(0.364f, 0.364f, 0.364f, 1f);
            textMesh.transform.localScale = Vector3.zero;
            textMesh.transform.DOScale(1f, 3f).SetEase(Ease.InSine);
        }
    }
}
