/*
 * Moves a money stack graphic to an anchor chosen by the transfer source, credits the balance and
 * raises TransferComplete with the amount. TransferMoney sends most sources through
 * AnimateStackRoutine. That routine starts a Transfer…Routine picked by name, waits a pause that
 * depends on the source, then destroys the stack. Quality-check and upgrade sources skip the
 * animation and only raise the event. Awake sets the static Instance, whose position the
 * floating-label classes aim toward.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Main.CoreModule;
using Main.Extensions;
using Main.Managers;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Main.UIModule
{
    public class MoneyTransfer : MonoBehaviour
    {
        /// <summary>
        /// Set by the last instance to run Awake.
        /// </summary>
        public static MoneyTransfer Instance;
        /// <summary>
        /// Raised with the transferred amount: at once for quality-check and upgrade sources,
        /// otherwise after the stack reaches its anchor.
        /// </summary>
        public static Action<int> TransferComplete;
        
        [SerializeField] private RectTransform localAnchor;
        /// <summary>
        /// Each animated transfer removes and destroys one stack, so the list shrinks by one per
        /// transfer.
        /// </summary>
        [SerializeField] private List<RectTransform> stacks;

        [SerializeField] private Transform automaticFlowAnchor;
        [SerializeField] private Transform commitRVFlowAnchor;
        [SerializeField] private Transform skipRVFlowAnchor;

        public void TransferMoney(int moneySum, MoneyTransferSource flow)
        {
            if (flow == MoneyTransferSource.Game)
            {
                this.StartCoroutine(this.AnimateStackRoutine(this.stacks.GetRandomItem(), moneySum, flow));
            }else if (flow == MoneyTransferSource.QualityCheckStep || flow == MoneyTransferSource.UpgradesPhase)
            {
                // These sources neither animate a stack nor call AddMoney here.
                TransferComplete?.Invoke(moneySum);
            }
            else
            {
                this.StartCoroutine(this.AnimateStackRoutine(this.stacks.GetRandomItem(), moneySum, flow));
            }
            
        }

        private void Awake()
        {
            Instance = this;
            
            Assert.IsNotNull(this.localAnchor);
            Assert.IsNotNull(this.stacks);
            Assert.IsFalse(this.stacks.IsEmpty());
        }

        private IEnumerator AnimateStackRoutine(RectTransform stack, int value, MoneyTransferSource flow)
        {
            // Only the four listed sources may reach here. The switch has no default arm, so any
            // other value throws.
            Vector3 anchorPosition = flow switch
            {
                MoneyTransferSource.ClaimButtonFromAutomaticFlow => this.automaticFlowAnchor.position,
                MoneyTransferSource.ClaimButtonFromCommitRVFlow => this.commitRVFlowAnchor.position,
                MoneyTransferSource.ClaimButtonFromSkipRVFlow => this.skipRVFlowAnchor.position,
                MoneyTransferSource.Game => this.localAnchor.position,
            };

            // The money reaches the balance as the stack sets off, so a level left while it flies keeps it.
            ItemManager.Instance.AddMoney(value);
            yield return stack.MoveTo(anchorPosition, 0.5f);

            // The routine is looked up by name; for example, Game resolves to TransferGameRoutine.
            // Every source reaching here needs a matching method, and renaming either side breaks
            // the lookup.
            yield return this.StartCoroutine($"Transfer{flow.ToString()}Routine", value);
            
            // Keeps the stack on screen before it is destroyed: 0.5 s for automatic and commit
            // claims, 1.5 s for skip claims, 1 s for Game.
            switch (flow)
            {
                case MoneyTransferSource.ClaimButtonFromAutomaticFlow:
                case MoneyTransferSource.ClaimButtonFromCommitRVFlow:
                    yield return new WaitForSeconds(0.5f);
                    break;
                case MoneyTransferSource.ClaimButtonFromSkipRVFlow:
                    yield return new WaitForSeconds(1.5f);
                    break;
                default:
                    yield return new WaitForSeconds(1f);
                    break;
            }
            

            // The stack leaves the list as it is destroyed, so GetRandomItem never returns a
            // destroyed one.
            this.stacks.Remove(stack);
            GameObject.Destroy(stack.gameObject);
        }

        /// <summary>
        /// The stack has reached the counter, which counts up to the balance.
        /// </summary>
        private IEnumerator TransferGameRoutine(int value)
        {
            return this.TransferRoutine(value);
        }

        private IEnumerator TransferClaimButtonFromAutomaticFlowRoutine(int value)
        {
            return this.TransferRoutine(value);
        }

        private IEnumerator TransferClaimButtonFromCommitRVFlowRoutine(int value)
        {
            return this.TransferRoutine(value);
        }

        private IEnumerator TransferClaimButtonFromSkipRVFlowRoutine(int value)
        {
            return this.TransferRoutine(value);
        }

        /// <summary>
        /// Yields one frame after raising the event, so the caller resumes on the next frame.
        /// </summary>
        private IEnumerator TransferRoutine(int value)
        {
            TransferComplete?.Invoke(value);
            yield return null;
        }
    }
}
