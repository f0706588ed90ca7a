/*
 * Runs a mold-press animation when a TriggerButton fires on its channel. The platform lowers, the
 * bars rotate, each mold's third child flips, and the doors close. Molds whose first bar sits at
 * positive x are mirrored, then the doors reopen, the bars and flips are undone and the platform
 * rises. Start first mirrors every even-indexed mold so that molds alternate sides. Parts are
 * reached by fixed child indices, so each mold needs the hierarchy those GetChild chains assume.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Main.CoreModule
{
    public class MoldsPlatformTriggerReceiver : Entity
    {

        [SerializeField] private Transform liftPlatform;
        [SerializeField] private List<Transform> molds;
        [SerializeField] private TextMeshPro channelTextMesh;
        [SerializeField] private Transform leftDoor;
        [SerializeField] private Transform rightDoor;

        private int channel;
        private bool isTriggered;

        public override List<int> PackFlexData() => new List<int>() { channel, };
        public override void UnpackFlexData(List<int> flexData)
        {
            channel = flexData[0];
            channelTextMesh.text = channel.ToString();
        }

        /// <summary>
        /// Molds 0, 2, 4 and so on get the x of both bars and of child 1/0/1 negated, and children
        /// 1/0 and 1/1 turned 180 degrees about y. Odd molds keep their authored layout.
        /// </summary>
        private void Start()
        {
            for (int i = 0; i < molds.Count; i++)
            {
                var mold = molds[i];

                var barOne = mold.GetChild(0).GetChild(0).GetChild(1);
                var barTwo = mold.GetChild(0).GetChild(0).GetChild(2);

                var xPosOne = barOne.localPosition.x;
                var xPosTwo = barTwo.localPosition.x;
                var xPosThree = mold.GetChild(1).GetChild(0).GetChild(1).localPosition.x;

                var rotOne = mold.GetChild(1).GetChild(0).localRotation;
                var rotTwo = mold.GetChild(1).GetChild(1).localRotation;

                if (i % 2 == 0)
                {
                    xPosOne *= -1;
                    xPosTwo *= -1;
                    xPosThree *= -1;

                    rotOne *= Quaternion.Euler(0f, 180f, 0f);
                    rotTwo *= Quaternion.Euler(0f, 180f, 0f);
                }

                barOne.localPosition = new Vector3(xPosOne, barOne.localPosition.y, barOne.localPosition.z);
                barTwo.localPosition = new Vector3(xPosTwo, barTwo.localPosition.y, barTwo.localPosition.z);
                mold.GetChild(1).GetChild(0).GetChild(1).localPosition = new Vector3(xPosThree, mold.GetChild(1).GetChild(0).GetChild(1).localPosition.y, mold.GetChild(1).GetChild(0).GetChild(1).localPosition.z);
                mold.GetChild(1).GetChild(0).localRotation = rotOne;
                mold.GetChild(1).GetChild(1).localRotation = rotTwo;
            }
            
        }

        private void OnEnable()
        {
            TriggerButton.Triggered += OnTriggerButtonTriggered;
        }

        private void OnDisable()
        {
            TriggerButton.Triggered -= OnTriggerButtonTriggered;
        }

        private void OnTriggerButtonTriggered(int channel)
        {
            // Each matching event starts a new run of the sequence, whether or not an earlier run
            // is still playing.
            if (this.channel == channel)
            {
                StartCoroutine(AnimateInRoutine());
            }
        }

        private IEnumerator AnimateInRoutine()
        {
            // Local targets: the platform drops 3.5 units, and the doors close at ±4 and open at
            // ±5.5 on x, with the right door using the negated vector.
            var upPoint = new Vector3(0f, 0f, 0f);
            var downPoint = new Vector3(0f, -3.5f, 0f);
            var doorClosedPosition = new Vector3(4f, 0f, 0f);
            var doorOpenPosition = new Vector3(5.5f, 0f, 0f);

            // Each awaited step waits for its tween to finish. One run takes about 5 seconds: 1.5
            // down, 0.25 per door twice, a 1 second wait, and 1.5 up.
            yield return liftPlatform.DOLocalMove(downPoint, 1.5f).SetEase(Ease.Linear).WaitForCompletion();

            foreach (var mold in molds)
            {
                var barOne = mold.GetChild(0).GetChild(0).GetChild(1);
                var barTwo = mold.GetChild(0).GetChild(0).GetChild(2);

                // These rotations and the flip of child 2 are not awaited, so they play while the
                // doors close.
                barOne.DOLocalRotate(new Vector3(0f, 81f, 0f), 0.5f);
                barTwo.DOLocalRotate(new Vector3(0f, 81f, 0f), 0.5f);

                mold.GetChild(2).DOLocalRotate(new Vector3(180f, 0f, 0f), 0.5f).OnComplete(() =>
                    mold.GetChild(2).DOLocalRotate(new Vector3(0f, 0f, 0f), 0.5f));
            }

            // The left door finishes closing before the right door starts.
            yield return leftDoor.DOLocalMove(doorClosedPosition, 0.25f).WaitForCompletion();
            yield return rightDoor.DOLocalMove(-doorClosedPosition, 0.25f).WaitForCompletion();

            foreach (var mold in molds)
            {
                var barOne = mold.GetChild(0).GetChild(0).GetChild(1);
                var barTwo = mold.GetChild(0).GetChild(0).GetChild(2);
                
                var pointThree = mold.GetChild(1).GetChild(0).GetChild(1);
                
                var rotOne = mold.GetChild(1).GetChild(0);
                var rotTwo = mold.GetChild(1).GetChild(1);

                var pointOne = barOne.localPosition;
                var pointTwo = barTwo.localPosition;

                // Molds with the first bar at positive x are mirrored over 1 second. Both bars and
                // the third point swap x sign, and the two rotators turn a further 180 degrees
                // about y; a bar at x 0.3, for example, moves to -0.3.
                if (pointOne.x > 0f)
                {
                    barOne.DOLocalMove(new Vector3(-pointOne.x, pointOne.y, pointOne.z), 1f);
                    barTwo.DOLocalMove(new Vector3(-pointTwo.x, pointTwo.y, pointTwo.z), 1f);
                    pointThree.DOLocalMove(new Vector3(-pointThree.localPosition.x, pointThree.localPosition.y, pointThree.localPosition.z), 1f);
                    rotOne.DOLocalRotate(new Vector3(rotOne.localEulerAngles.x, rotOne.localEulerAngles.y + 180f, rotOne.localEulerAngles.z), 1f);
                    rotTwo.DOLocalRotate(new Vector3(rotTwo.localEulerAngles.x, rotTwo.localEulerAngles.y + 180f, rotTwo.localEulerAngles.z), 1f);
                }

                else
                {
                    // Other molds get tweens to their current positions, so they stay put while
                    // the mirrored ones move.
                    barOne.DOLocalMove(new Vector3(pointOne.x, pointOne.y, pointOne.z), 1f);
                    barTwo.DOLocalMove(new Vector3(pointTwo.x, pointTwo.y, pointTwo.z), 1f);
                    pointThree.DOLocalMove(new Vector3(pointThree.localPosition.x, pointThree.localPosition.y, pointThree.localPosition.z), 1f);
                }
            }

            // The 1 second wait matches the length of the mirroring tweens before the doors
            // reopen.
            yield return new WaitForSeconds(1f);

            yield return leftDoor.DOLocalMove(doorOpenPosition, 0.25f).WaitForCompletion();
            yield return rightDoor.DOLocalMove(-doorOpenPosition, 0.25f).WaitForCompletion();

            foreach (var mold in molds)
            {
                var barOne = mold.GetChild(0).GetChild(0).GetChild(1);
                var barTwo = mold.GetChild(0).GetChild(0).GetChild(2);

                // The bars return to zero rotation and child 2 flips again, both without being
                // awaited, while the platform rises.
                barOne.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.5f);
                barTwo.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.5f);

                mold.GetChild(2).DOLocalRotate(new Vector3(180f, 0f, 0f), 0.5f).OnComplete(() =>
                    mold.GetChild(2).DOLocalRotate(new Vector3(0f, 0f, 0f), 0.5f));
            }

            yield return liftPlatform.DOLocalMove(upPoint, 1.5f).SetEase(Ease.Linear).WaitForCompletion();
        }
    }
}
