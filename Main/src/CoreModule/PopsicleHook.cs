/*
 * Base class for components that react to their own popsicle's events. Awake finds the Popsicle
 * and PopsicleComponents on this object or an ancestor. OnEnable subscribes to the static Popsicle
 * events, and OnDisable removes the same handlers. Each private handler checks that the event's
 * popsicle is this one before calling a protected virtual hook. Subclasses override only the hooks
 * they need.
 */
using UnityEngine;

namespace Main.CoreModule
{
    public class PopsicleHook : MonoBehaviour
    {
        protected Popsicle popsicle;
        protected PopsicleComponents popsicleComponents;

        protected virtual void Awake()
        {
            // The lookup starts on this object and walks up through its parents, so a hook must
            // sit on or under its Popsicle; found references are kept for the component's
            // lifetime.
            popsicle = GetComponentInParent<Popsicle>();
            popsicleComponents = GetComponentInParent<PopsicleComponents>();
        }

        /// <summary>
        /// The events are static, so every enabled hook hears every popsicle. Subclasses that
        /// override OnEnable or OnDisable must call the base method, or subscribing and
        /// unsubscribing fall out of step.
        /// </summary>
        protected virtual void OnEnable()
        {
            Popsicle.OnInitialized += OnPopsicleInitialized;
            Popsicle.OnJuiceAdded += OnPopsicleFilledWithJuice;
            Popsicle.OnToppingAdded += OnPopsicleToppingAdded;
            Popsicle.OnSauceAdded += OnPopsicleSauceAdded;
            Popsicle.OnFruitAdded += OnPopsicleFruitAdded;
            Popsicle.OnOrnamentInserted += OnPopsicleOrnamentInserted;
            Popsicle.OnBombTextureAdded += OnPopsicleBombTextureAdded;
            Popsicle.OnDelivered += OnPopsicleDelivered;
            Popsicle.OnFreezed += OnPopsicleFrozen;
            Popsicle.OnSquashed += OnPopsicleSquashed;
            Popsicle.OnMelted += OnPopsicleMelted;
            Popsicle.OnRevived += OnPopsicleRevived;
            Popsicle.OnReachedEnd += OnPopsicleReachedEnd;
        }

        /// <summary>
        /// Unsubscribing with the same method groups removes exactly the handlers that OnEnable
        /// added, so a disabled or destroyed hook gets no further calls.
        /// </summary>
        protected virtual void OnDisable()
        {
            Popsicle.OnInitialized -= OnPopsicleInitialized;
            Popsicle.OnJuiceAdded -= OnPopsicleFilledWithJuice;
            Popsicle.OnToppingAdded -= OnPopsicleToppingAdded;
            Popsicle.OnSauceAdded -= OnPopsicleSauceAdded;
            Popsicle.OnFruitAdded -= OnPopsicleFruitAdded;
            Popsicle.OnOrnamentInserted -= OnPopsicleOrnamentInserted;
            Popsicle.OnBombTextureAdded -= OnPopsicleBombTextureAdded;
            Popsicle.OnDelivered -= OnPopsicleDelivered;
            Popsicle.OnFreezed -= OnPopsicleFrozen;
            Popsicle.OnSquashed -= OnPopsicleSquashed;
            Popsicle.OnMelted -= OnPopsicleMelted;
            Popsicle.OnRevived -= OnPopsicleRevived;
            Popsicle.OnReachedEnd -= OnPopsicleReachedEnd;
        }

        /// <summary>
        /// This reference check filters the shared events. With three popsicles, one freezing calls
        /// OnPopsicleFrozen on every enabled hook, but only the hooks whose popsicle is that one
        /// run OnFreezed.
        /// </summary>
        private void OnPopsicleInitialized(Popsicle popsicle) { if (popsicle == this.popsicle) OnInitialized(); }
        private void OnPopsicleFilledWithJuice(Popsicle popsicle) { if (popsicle == this.popsicle) OnJuiceAdded(); }
        private void OnPopsicleToppingAdded(Popsicle popsicle) { if (popsicle == this.popsicle) OnToppingAdded(); }
        private void OnPopsicleSauceAdded(Popsicle popsicle) { if (popsicle == this.popsicle) OnSauceAdded(); }
        private void OnPopsicleFruitAdded(Popsicle popsicle) { if (popsicle == this.popsicle) OnFruitAdded(); }
        private void OnPopsicleOrnamentInserted(Popsicle popsicle, Ornament ornament) { if (popsicle == this.popsicle) OnOrnamentInserted(ornament); }
        private void OnPopsicleBombTextureAdded(Popsicle popsicle, Texture2D texture) { if (popsicle == this.popsicle) OnBombTextureAdded(texture); }
        /// <summary>
        /// The event named OnDelivered arrives here and runs the OnDelivery hook.
        /// </summary>
        private void OnPopsicleDelivered(Popsicle popsicle) { if (popsicle == this.popsicle) OnDelivery(); }
        private void OnPopsicleFrozen(Popsicle popsicle) { if (popsicle == this.popsicle) OnFreezed(); }
        private void OnPopsicleSquashed(Popsicle popsicle) { if (popsicle == this.popsicle) OnSquashed(); }
        private void OnPopsicleMelted(Popsicle popsicle) { if (popsicle == this.popsicle) OnMelted(); }
        private void OnPopsicleRevived(Popsicle popsicle) { if (popsicle == this.popsicle) OnRevived(); }
        private void OnPopsicleReachedEnd(Popsicle popsicle) { if (popsicle == this.popsicle) OnReachedEnd(); }

        /// <summary>
        /// Every hook has an empty default, so an event with no override does nothing.
        /// </summary>
        protected virtual void OnInitialized()
        {
        }

        protected virtual void OnJuiceAdded()
        {
        }

        protected virtual void OnToppingAdded()
        {
        }

        protected virtual void OnSauceAdded()
        {
        }

        protected virtual void OnFruitAdded()
        {
        }

        protected virtual void OnOrnamentInserted(Ornament ornament)
        {
        }

        protected virtual void OnDelivery()
        {
        }

        protected virtual void OnBombTextureAdded(Texture2D texture)
        {
        }

        protected virtual void OnFreezed()
        {
        }

        protected virtual void OnSquashed()
        {
        }

        protected virtual void OnMelted()
        {
        }

        protected virtual void OnRevived()
        {
        }

        protected virtual void OnReachedEnd()
        {
        }
    }
}
