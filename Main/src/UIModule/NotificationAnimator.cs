/*
 * On every enable the object drifts 0.05 up and right over 0.5 s, then 0.1 down and left over 1 s,
 * then 0.05 back over 0.5 s. Its last target is therefore the starting local position, reached
 * after 2 seconds.
 */
using System.Collections;
using Main.Extensions;
using UnityEngine;
using UnityEngine.Assertions;

namespace Main.UIModule
{
    public class NotificationAnimator : MonoBehaviour
    {
        private void OnEnable()
        {
            this.StartCoroutine(this.AnimateRoutine());
        }

        private IEnumerator AnimateRoutine()
        {
            Vector3 localPosition = this.transform.localPosition;
            localPosition += new Vector3(0.05f, 0.05f, 0);
            yield return this.transform.MoveTo(localPosition, 0.5f, true);
            localPosition -= new Vector3(0.1f, 0.1f, 0);
            yield return this.transform.MoveTo(localPosition, 1, true);
            localPosition += new Vector3(0.05f, 0.05f, 0);
            yield return this.transform.MoveTo(localPosition, 0.5f, true);
        }
    }
}
