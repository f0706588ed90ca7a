using System.Collections;
using UnityEngine;

namespace Main.UIModule
{
    public partial class RVMeter
    {
        public enum RVMeterState
        {
            Inactive,
            SelectingNumber,
            HitWhite,
            HitWhiteAwaiting,
            SelectingPass,
            Passed,
            Multiplied,
        }

        /// <summary>
        /// The arrow sweeps over the multipliers until a tap stops it.
        /// </summary>
        private void SelectNumber()
        {
            StopAllCoroutines();
            State = RVMeterState.SelectingNumber;
            moveTimeStamp = Time.time;
            StartCoroutine(HitWhiteRoutine());
        }

        /// <summary>
        /// A tap picks the multiplier under the arrow, which flashes, and the buttons come in; the
        /// choice is open once a rewarded ad is ready (Update polls for it).
        /// </summary>
        private IEnumerator HitWhiteRoutine()
        {
            yield return new WaitUntil(() => Input.GetMouseButtonDown(0));
            MultiplierValue = GetMultiplierValue();
            State = RVMeterState.HitWhite;
            awaitingIsReady = true;
            StartCoroutine(AnimateMultiplierImageRoutine(multiplierImages[GetMultiplierIndex()]));
            StartCoroutine(ShowPassDelayedRoutine());
            yield return new WaitUntil(() => !awaitingIsReady);
            if (State == RVMeterState.HitWhite)
                State = RVMeterState.HitWhiteAwaiting;
        }
    }
}
