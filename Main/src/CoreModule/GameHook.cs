/*
 * Base for components that react to gameplay events: on enable it hooks its virtual handlers to
 * the static events of the player, collectables, power-ups, levers, buttons, popsicles and the
 * money display, and unhooks them on disable. A subclass overrides only the handlers it needs; the
 * defaults do nothing. Because the events are static and outlive any one object, the paired
 * unhooking is what keeps a disabled or destroyed hook from still being called.
 */
using Main.CoreModule;
using UnityEngine;

namespace Main.CoreModule
{
    public abstract class GameHook : MonoBehaviour
    {
        /// <summary>
        /// Private, so a subclass that declares its own OnEnable or OnDisable replaces these as the
        /// method Unity calls and must then do the hooking itself.
        /// </summary>
        private void OnEnable()
        {
            Player.PopsicleSold += OnPopsicleSold;
            Player.PopsicleCrossedFinishLine += OnPopsicleCrossedFinishLine;
            CollectableMold.Collected += OnPopsicleMoldCollected;
            CollectableIceCreamCone.Collected += OnIceCreamConeCollected;
            CollectableFrozenYogurt.Collected += OnFrozenYogurtCollected;
            PowerUpDispenser.PowerUpCollected += OnPowerUpCollected;
            TextureBombSpawner.Collected += OnTextureBombCollected;
            LeverEmitter.Pushed += OnLeverPushed;
            LeverEmitter.ReachedEnd += OnLeverReachedEnd;
            TriggerButton.Triggered += OnTriggerButtonTriggered;
            // These Popsicle events are static, so the popsicle argument tells which instance
            // changed.
            Popsicle.OnJuiceAdded += OnPopsicleFilledWithJuice;
            Popsicle.OnFreezed += OnPopsicleFrozen;
            Popsicle.OnToppingAdded += OnPopsicleToppingAdded;
            Popsicle.OnDelivered += OnPopsicleDelivered;
            Popsicle.OnFruitAdded += OnPopsicleFruitAdded;
            Main.UIModule.Money.CountDisplayedUpdated += OnMoneyCountDisplayedUpdated;
        }

        /// <summary>
        /// Each removal mirrors one addition above; a handler added without its match here would
        /// keep firing after this object is gone.
        /// </summary>
        private void OnDisable()
        {
            Player.PopsicleSold -= OnPopsicleSold;
            Player.PopsicleCrossedFinishLine -= OnPopsicleCrossedFinishLine;
            CollectableMold.Collected -= OnPopsicleMoldCollected;
            CollectableIceCreamCone.Collected -= OnIceCreamConeCollected;
            CollectableFrozenYogurt.Collected -= OnFrozenYogurtCollected;
            PowerUpDispenser.PowerUpCollected -= OnPowerUpCollected;
            TextureBombSpawner.Collected -= OnTextureBombCollected;
            LeverEmitter.Pushed -= OnLeverPushed;
            LeverEmitter.ReachedEnd -= OnLeverReachedEnd;
            TriggerButton.Triggered -= OnTriggerButtonTriggered;
            Popsicle.OnJuiceAdded -= OnPopsicleFilledWithJuice;
            Popsicle.OnFreezed -= OnPopsicleFrozen;
            Popsicle.OnToppingAdded -= OnPopsicleToppingAdded;
            Popsicle.OnDelivered -= OnPopsicleDelivered;
            Popsicle.OnFruitAdded -= OnPopsicleFruitAdded;
            Main.UIModule.Money.CountDisplayedUpdated -= OnMoneyCountDisplayedUpdated;
        }

        /// <summary>
        /// The multiplier is whatever Player passes when it raises PopsicleSold.
        /// </summary>
        protected virtual void OnPopsicleSold(Popsicle popsicle, int multiplier)
        {
        }

        protected virtual void OnPopsicleCrossedFinishLine()
        {
        }

        protected virtual void OnPopsicleMoldCollected(CollectableMold mold)
        {
        }

        protected virtual void OnIceCreamConeCollected(int iceCreamID)
        {
        }

        protected virtual void OnFrozenYogurtCollected(FrozenYogurt frozenYogurt)
        {
        }

        protected virtual void OnPopsicleFilledWithJuice(Popsicle popsicle)
        {
        }

        protected virtual void OnPopsicleFrozen(Popsicle popsicle)
        {
        }

        protected virtual void OnPopsicleToppingAdded(Popsicle popsicle)
        {
        }

        protected virtual void OnPopsicleWrappingAdded(Popsicle popsicle)
        {
        }

        protected virtual void OnPopsicleDelivered(Popsicle popsicle)
        {
        }

        protected virtual void OnPopsicleFruitAdded(Popsicle popsicle)
        {
        }

        protected virtual void OnPowerUpCollected(PowerUp powerUp)
        {
        }

        protected virtual void OnCollectableCoinCollected()
        {
        }

        protected virtual void OnTextureBombCollected()
        {
        }

        /// <summary>
        /// channelID and offset come straight from LeverEmitter.Pushed.
        /// </summary>
        protected virtual void OnLeverPushed(int channelID, float offset)
        {
        }

        protected virtual void OnLeverReachedEnd()
        {
        }

        /// <summary>
        /// channelID names the button's channel as given by TriggerButton.
        /// </summary>
        protected virtual void OnTriggerButtonTriggered(int channelID)
        {
        }

        protected virtual void OnClick()
        {
        }

        protected virtual void OnMoneyCountDisplayedUpdated()
        {
        }

        protected virtual void OnBoosterClicked(bool isPerfect)
        {
        }
    }
}
