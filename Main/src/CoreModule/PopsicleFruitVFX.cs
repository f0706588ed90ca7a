/*
 * Animates fruit for a popsicle. When fruit is added, it scales the fruits container to match the
 * popsicle's root object, spawns the fruit's prefab inside it and tweens the fruit upward. The
 * freeze, squash, melt and revive hooks set fixed outline colours, and melt and revive also switch
 * desaturation on the juice material. At Start, any rigidbodies already under the fruits container
 * are made dynamic and thrown out from the popsicle's physical center, with collision tones.
 */
using System.Collections;
using DG.Tweening;
using Main.AudioModule;
using UnityEngine;

namespace Main.CoreModule
{
    public class PopsicleFruitVFX : PopsicleHook
    {
        private MeshRenderer juiceMeshRenderer;
        private MeshRenderer popsicleMeshRenderer;
        private float fruitYPosition;
        
        protected override void OnFruitAdded()
        {
            Vector3 fruitContainerLocalScale = popsicleComponents
                .GetPopsicleRootObject(popsicle.PopsicleType)
                .transform.localScale;
            // Copies x and y, and sets z to the inverse of x: a root scale of (2, 1.5, ·) gives a
            // container scale of (2, 1.5, 0.5).
            popsicle.FruitsContainer.localScale = new Vector3(fruitContainerLocalScale.x, fruitContainerLocalScale.y, 1 / fruitContainerLocalScale.x);
            
            GameObject fruitObject = Instantiate(
                popsicleComponents.GetFruitObject(popsicle.Fruit),
                popsicle.FruitsContainer
            );

            fruitObject.transform.localPosition = Vector3.zero;
            fruitObject.transform.localEulerAngles = Vector3.zero;
            // This scale is relative to the container, so the fruit also inherits the container's
            // scale.
            fruitObject.transform.localScale = Vector3.one * 0.75f;
            // SetRelative moves the fruit up by fruitYPosition from its start point: the fruit's height
            // in this popsicle's mold.
            fruitYPosition = PopsicleData.Get(popsicle.PopsicleType).PopsicleFruitYPosition;
            fruitObject.transform
                .DOLocalMove(new Vector3(0, fruitYPosition, 0), 0.3f)
                .SetRelative()
                .SetEase(Ease.OutQuart);
        }

        protected override void OnFreezed()
        {
            GetComponent<Outline>().OutlineColor = new Color(0.7921569f, 0.9921569f, 0.9607844f, 1f);
        }

        protected override void OnSquashed()
        {
            GetComponent<Outline>().OutlineColor = new Color(0.7058824f, 1f, 0.9215687f, 1f);
        }

        protected override void OnMelted()
        {
            popsicle
                .JuiceMeshRenderer
                .material
                .SetFloat("_EnableDesaturation", 0);

            GetComponent<Outline>().OutlineColor = new Color(0.8235294f, 1f, 0.9921569f, 1f);
        }

        protected override void OnRevived()
        {
            popsicle
                .JuiceMeshRenderer
                .material
                .SetFloat("_EnableDesaturation", 1);

            // Reading material gives this renderer its own material instance, and assigning it to
            // sharedMaterial makes later shared reads return that same instance.
            popsicle.MeshRenderer.sharedMaterial = popsicle.MeshRenderer.material;
            
            GetComponent<Outline>().OutlineColor = new Color(0.6901961f, 1f, 0.8392158f, 1f);
        }
        
        private void Start()
        {
            // Runs once, so only rigidbodies already under the fruits container at Start are
            // launched; fruit spawned later by OnFruitAdded is not.
            EnableFruitPhysics();
        }
        private void EnableFruitPhysics()
        {
            Rigidbody[] fruitRigidbodies = popsicle.FruitsContainer.GetComponentsInChildren<Rigidbody>();
            GameObject[] fruitObjects = new GameObject[fruitRigidbodies.Length];

            AudioManager audioManager = AudioManager.Instance;

            for (int i = 0; i < fruitRigidbodies.Length; i++)
            {
                Rigidbody rigidbody = fruitRigidbodies[i];

                rigidbody.transform.localPosition = new Vector3(
                    rigidbody.transform.localPosition.x,
                    rigidbody.transform.localPosition.y + 0.5f,
                    rigidbody.transform.localPosition.z
                );

                rigidbody.transform.localEulerAngles = new Vector3(
                    Random.Range(-8f, 8),
                    Random.Range(-8f, 8),
                    Random.Range(-8f, 8)
                );

                rigidbody.gameObject.AddComponent<FruitCollisionToneVFX>();
                fruitObjects[i] = rigidbody.gameObject;

                rigidbody.isKinematic = false;

                Vector3 origin = rigidbody.transform.position;
                float distance = Vector3.Distance(popsicle.physicalCenter.position, origin);

                // The direction times the distance equals the offset from the center, so a fruit
                // 0.4 units right of it gets a force of (0.4, 1, 0). After scaling, its velocity
                // change is (0.3, 0.75, 0) and its torque is (0.8, 2, 0). A fruit exactly at the
                // center gets a zero direction and goes straight up.
                Vector3 force = Vector3.up + ((origin - popsicle.physicalCenter.position).normalized * distance);
                rigidbody.AddForce(force * 0.75f, ForceMode.VelocityChange);
                rigidbody.AddTorque(force * 2, ForceMode.VelocityChange);
            }

            FruitCollisionToneVFX
                .Sequence
                .OnAllFruitCollideOnAir(fruitObjects, audioManager.GetSFX(SFXType.Popsicle.Fruits.DropOnMold))
                .SetOnFruitCollisionToneVFXPlayed((collisionVFX, index) =>
                {
                    // Callback indices 0 and 1 play DropOnMold, and every index from 2 on plays
                    // DropOnMoldMore.
                    AudioClip clip = index > 1 ?
                        audioManager.GetSFX(SFXType.Popsicle.Fruits.DropOnMoldMore) :
                        audioManager.GetSFX(SFXType.Popsicle.Fruits.DropOnMold);

                    collisionVFX.Play(clip);
                })
                .Play();
        }
        /// <summary>
        /// Iterating a Transform visits only its direct children, so this hides each top-level
        /// fruit after 0.1 seconds and leaves their own children unchanged.
        /// </summary>
        private IEnumerator FruitCollectedRoutine()
        {
            yield return new WaitForSeconds(0.1f);

            foreach (Transform child in popsicle.FruitsContainer)
            {
                child.gameObject.SetActive(false);
            }
        }
    }
}
