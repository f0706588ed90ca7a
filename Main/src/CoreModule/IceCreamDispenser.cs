/*
 * Seats any Cone that enters the trigger: it calls SetIceCream with this dispenser, parents the
 * cone to coneTransform at zero local offset, sets the holder back to local z -0.25 and plays the
 * cream particles. On the ice-cream tutorial level it also grows the matching flavour slot while
 * the valve spins and rises for three seconds. Update turns the valve every frame and slides the
 * holder forward along world z.
 */
using System.Linq;
using DG.Tweening;
using Main.Gameplay.VisualSystem;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Places a passing cone under coneTransform and fills it with this dispenser's ice cream.
    /// </summary>
    public class IceCreamDispenser : Entity, IceCream
    {
        /// <summary>
        /// These are the chocolate and vanilla tints as RGBA bytes.
        /// </summary>
        public static Color32 ChocolateColor => new Color32(97, 33, 14, 255);
        public static Color32 VanillaColor => new Color32(200, 117, 69, 255);

        [SerializeField] private float valveSpeed;
        [SerializeField] private float valveRadius;
        [SerializeField] private float coneAnimationSpeed;
        [SerializeField] private Transform valveTransform;
        [SerializeField] private Transform coneTransform;
        /// <summary>
        /// Subclasses can override this to pick another flavour; the explicit IceCream.ColorID
        /// forwards to it, so canvas lookups see the override.
        /// </summary>
        protected virtual int ColorID => 0;
        int IceCream.ColorID => ColorID;

        private void OnTriggerEnter(Collider other)
        {
            var gameObject = other.gameObject;

            // This branch always returns, so on the tutorial level the layer-13 check below never
            // runs.
            if (LevelDatabase.GetCurrentLevelID() == ProgressData.IceCreamTutorialLevel)
            {
                var cone = gameObject.GetComponent<Cone>();

                if (cone != null)
                {
                    cone.SetIceCream(this);
                    cone.transform.parent = coneTransform;
                    cone.transform.localPosition = Vector3.zero;
                    cone.transform.localRotation = Quaternion.identity;
                    // Resetting the holder to local z -0.25 lets Update move it again only if that
                    // puts its world z inside the 0 to 1.5 window.
                    coneTransform.localPosition = new Vector3(0f, 0f, -0.25f);
                    cone.CreamParticles.Play();
                    
                    var colorID = ColorID;
                    // First() throws when no canvas slot holds an IceCream with a matching
                    // ColorID.
                    var iceCream = cone.Canvas.Where(ice => ice.childCount > 0 && ice.GetChild(0).GetComponent<IceCream>().ColorID == colorID).First();
                    // The slot is set to 10 first and the tween below adds 1 per axis, so it ends
                    // at 11 before the punch.
                    iceCream.localScale = new Vector3(10f, 10f, 10f);

                    // Adds ten full turns over 3 seconds, matching the 3-second fill tween.
                    valveTransform.DORotate(new Vector3(0f, 0f, 3600f), 3f, RotateMode.LocalAxisAdd);
                    valveTransform.DOLocalMove(new Vector3(0f, 0.25f, 0f), 3f).SetEase(Ease.Linear);

                    iceCream.DOBlendableScaleBy(new Vector3(1f, 1f, 1f), 3f)
                    .SetEase(Ease.Linear)
                    .OnComplete(() =>
                        iceCream.DOPunchScale(new Vector3(0.3f, 0.3f, 0.3f), 0.5f, 3, 0.1f));
                }

                return;
            }

            // On level 1, a layer-13 hit switches the mode and grants 1000 currency instead.
            if (gameObject.layer == 13 && LevelManager.Level == 1)
            {
                ModeSelectDisplay.Instance.ChooseMode(GameplayMode.Explorer);
                GameModel.Instance.Currency.Value += 1000;
                return;
            }  
            
            // Outside the tutorial the cone is only seated and the particles played; no slot grows
            // and the valve is not tweened.
            var cone0 = other.gameObject.GetComponent<Cone>();
            if (cone0 != null)
            {
                cone0.SetIceCream(this);
                cone0.transform.parent = coneTransform;
                cone0.transform.localPosition = Vector3.zero;
                cone0.transform.localRotation = Quaternion.identity;
                coneTransform.localPosition = new Vector3(0f, 0f, -0.25f);
                cone0.CreamParticles.Play();
            }
        }

        private void Update()
        {
            // valveSpeed is in degrees per second about local x, so 90 makes a quarter turn each
            // second.
            valveTransform.localRotation *= Quaternion.Euler(valveSpeed * Time.deltaTime, 0, 0);

            // Both bounds are open and use world z: a holder at or below 0 never moves, and one
            // that passes 1.5 stops there.
            if (coneTransform.position.z is > 0f and < 1.5f)
            {
                coneTransform.position += Vector3.forward * coneAnimationSpeed * Time.deltaTime;
            }
        }

    }
}
