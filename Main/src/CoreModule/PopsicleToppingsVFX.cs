/*
 * Adds a topping as two particle systems and then reveals it on the popsicle's material.
 * OnToppingAdded creates the topping transform and spawns a mesh system and a sauce system under
 * it. It sets each system from the stack's matching ToppingData. It then starts a coroutine that
 * waits for the mesh clip's length and tweens the material's VFXAmp to 1. Squash, melt and revive
 * each spawn one extra topping effect at the updater's position.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Main.CoreModule
{
    public class PopsicleToppingsVFX : PopsicleHook
    {
        private MeshRenderer m_PopsicleMeshRenderer;
        
        protected override void OnToppingAdded()
        {
            m_PopsicleMeshRenderer = popsicle.GetVFXComponentBase(PopsicleVFXComponentType.MESH_RENDERER) as MeshRenderer;
            var toppingTransform = popsicle.CreateToppingTransform();
            var toppingStack = toppingTransform.GetComponent<PopsicleToppingStack>();

            var meshParticleSystem = VFXManager.Spawn(VFXManager.VFXType.MESH_PARTICLES, toppingTransform).GetComponent<ParticleSystem>();
            var meshParticleRenderer = meshParticleSystem.GetComponent<ParticleSystemRenderer>();
            var meshToppingData = toppingStack.Toppings[ToppingMaterialType.MESH];
            AddTopping(meshParticleSystem, meshToppingData);

            var sauceParticleSystem = VFXManager.Spawn(VFXManager.VFXType.SAUCE_PARTICLES, toppingTransform).GetComponent<ParticleSystem>();
            var sauceParticleRenderer = sauceParticleSystem.GetComponent<ParticleSystemRenderer>();
            var sauceToppingData = toppingStack.Toppings[ToppingMaterialType.SAUCE];
            AddTopping(sauceParticleSystem, sauceToppingData);
            
            StartCoroutine(ShowToppingsDelayedRoutine(meshParticleRenderer, sauceParticleRenderer, meshToppingData));
        }

        private void AddTopping(ParticleSystem ps, ToppingData toppingData)
        {
            // The particles sit at x equal to the mesh position and y equal to the content
            // position, within the topping transform's space.
            ps.transform.localScale = Vector3.one * toppingData.TransformScale;
            ps.transform.localPosition = new Vector3(popsicle.MeshPosition, popsicle.ContentPosition, 0f);
            
            // The topping's sprite replaces the first sprite of the texture sheet animation.
            ps.textureSheetAnimation.SetSprite(0, toppingData.AnimationSprite);

            var main = ps.main;
            // The lifetime is AnimationSprite.length, the same value that
            // ShowToppingsDelayedRoutine waits for.
            main.startLifetime = toppingData.AnimationSprite.length;
            
            var velocityOverLifetime = ps.velocityOverLifetime;
            // Particles move along z at twice BiteRadius per second.
            velocityOverLifetime.z = popsicle.BiteRadius * 2;
        }
        
        protected override void OnSquashed()
        {
            // Squash and revive spawn the same effect, while melt spawns the drip effect.
            VFXManager.Spawn(VFXManager.VFXType.TOPPING_STECK, PopsicleVFXUpdater.Instance.transform.position, Quaternion.identity);
        }
        
        protected override void OnMelted()
        {
            VFXManager.Spawn(VFXManager.VFXType.TOPPING_DRIP, PopsicleVFXUpdater.Instance.transform.position, Quaternion.identity);
        }
        
        protected override void OnRevived()
        {
            VFXManager.Spawn(VFXManager.VFXType.TOPPING_STECK, PopsicleVFXUpdater.Instance.transform.position, Quaternion.identity);
        }
        
        private IEnumerator ShowToppingsDelayedRoutine(ParticleSystemRenderer meshRenderer, ParticleSystemRenderer sauceRenderer, ToppingData meshToppingData)
        {
            // The mesh system's live particles are read into an array sized to its maximum. The
            // first particleCount of them are written back to that system and into the sauce
            // system.
            var particleCount = meshRenderer.GetComponent<ParticleSystem>().particleCount;
            var particles = new ParticleSystem.Particle[meshRenderer.GetComponent<ParticleSystem>().main.maxParticles];
            meshRenderer.GetComponent<ParticleSystem>().GetParticles(particles);
            meshRenderer.GetComponent<ParticleSystem>().SetParticles(particles, particleCount);
            sauceRenderer.GetComponent<ParticleSystem>().SetParticles(particles, particleCount);
            
            // The wait is the clip's length, the particles' lifetime: the topping shows once they
            // have played.
            yield return new WaitForSeconds(meshToppingData.AnimationSprite.length);
            // ToppingIndex has to be at least 1. The material at ToppingIndex - 1 is tweened, so
            // an index of 1 tweens materials[0].
            m_PopsicleMeshRenderer.materials[popsicle.ToppingIndex - 1].DOFloat(1f, "VFXAmp", 0.25f);
            GameTaskTracker.Instance.TaskFinished(GameTask.VFX_POPSICLE_INSERT_TOPPING);
        }
    }
}
