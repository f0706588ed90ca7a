/*
 * Button that either fires Clicked or, when locked, plays an error message followed by a shine.
 * Locking swaps between two sprites when both are assigned, otherwise hides the content and shows
 * the error text. The lock state is reapplied on each enable so the visuals follow the serialized
 * flag.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Main.UIModule
{
    public class LockableButton : MonoBehaviour
    {
        #region Public Fields

        /// <summary>
        /// Subscribers run only from Select on an unlocked button.
        /// </summary>
        public System.Action Clicked;

        #endregion

        #region Private serialized fields

        [SerializeField] private GameObject content = null;
        [SerializeField] protected TextMeshProUGUI errorTextMesh = null;
        [SerializeField] private Image buttonImage = null;
        [SerializeField] protected string lockedErrorMessage = "";

        // If both are null, than it will default to the content object.
        [SerializeField] private Sprite unlockedSprite = null;
        /// <summary>
        /// Sprite swapping needs both sprites; with only one assigned, Lock toggles content
        /// instead.
        /// </summary>
        [SerializeField] private Sprite lockedSprite = null;

        [SerializeField] protected bool isLocked = false;

        [SerializeField] private ImageShineAnimator shineAnimator = null;

        #endregion

        #region Public methods

        public virtual void Lock(bool isLocked)
        {
            // The flag is stored before the null check, so Select still honours it when content is
            // unassigned.
            this.isLocked = isLocked;

            if (content == null)
                return;

            if (unlockedSprite != null && lockedSprite != null)
            {
                buttonImage.sprite = isLocked ? lockedSprite : unlockedSprite;
                errorTextMesh.gameObject.SetActive(isLocked);

                // Sprite mode leaves the content visible and the shine running.
                return;
            }

            content.SetActive(!isLocked);
            errorTextMesh.gameObject.SetActive(isLocked);

            if (shineAnimator != null)
                shineAnimator.StopShine();
        }

        public void Show()
        {
            content.SetActive(true);
        }

        public void Hide()
        {
            content.SetActive(false);
        }

        public virtual void Select()
        {
            if (isLocked)
            {
                // Restarting the error routine on every locked tap keeps repeated taps from
                // stacking messages and shines; this also stops any other coroutine running on
                // this component.
                StopAllCoroutines();
                StartCoroutine(AnimateErrorRoutine());
            }
            else
                Clicked?.Invoke();
        }

        #endregion

        #region Unity lifecycle methods

        protected virtual void OnEnable()
        {
            Lock(isLocked);
        }

        #endregion

        #region Protected methods

        // Rebel Engine Modification:
        // Adding a "Shine" element that can be used across the game, and a delay.
        protected IEnumerator AnimateErrorRoutine()
        {
            yield return new WaitForEndOfFrame();

            if (errorTextMesh != null)
            {
                errorTextMesh.text = lockedErrorMessage;
                HudManager.Instance.AnimateTextOut(errorTextMesh, HudManager.TextAnimation.Load, true);
            }
            else
                Debug.LogWarning("[LockableButton.AnimateErrorRoutine] Error Message text is invalid.");

            // WaitForSeconds counts scaled time, so this half-second delay stretches or stops with
            // Time.timeScale.
            yield return new WaitForSeconds(0.5f);

            if (shineAnimator != null)
                shineAnimator.StartShine();
            else
                Debug.LogWarning("[LockableButton.AnimateErrorRoutine] Shine Animator is invalid.");
        }

        #endregion
    }
}
