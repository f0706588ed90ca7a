/*
 * UI helpers for deferring work. One coroutine waits for the end of the frame, and another waits
 * on a condition through a temporary GameObject. Coin amounts are formatted by
 * CoinUnitDefinitions.
 */
using System;
using System.Collections;
using Main.CoreModule;
using UnityEngine;

namespace Main.UIModule
{
    public static class Utilities
    {
        public static IEnumerator WaitForEndOfFrame(Action action)
        {
            yield return new WaitForEndOfFrame();
            action();
        }

        /// <summary>
        /// Runs on its own: checks the condition each frame and performs the action once it holds.
        /// </summary>
        public static void WaitForUnityActionThenPerformAction(Func<bool> condition, Action action)
        {
            // The temporary object belongs to the active scene. Loading another scene before the
            // condition holds destroys it and stops the wait, so the action never runs.
            Waiter waiter = new GameObject(nameof(Utilities)).AddComponent<Waiter>();
            waiter.StartCoroutine(WaitRoutine(condition, () =>
            {
                // Destroy takes effect at the end of the frame, so the action still runs right
                // after it.
                UnityEngine.Object.Destroy(waiter.gameObject);
                action();
            }));
        }

        private static IEnumerator WaitRoutine(Func<bool> condition, Action action)
        {
            yield return new WaitUntil(condition);
            action();
        }

        private class Waiter : MonoBehaviour
        {
        }

        public static string FormatIntToReadableWithDecimals(int value)
        {
            return CoinUnitDefinitions.GetLargeCoinDisplayString(value);
        }
    }
}
