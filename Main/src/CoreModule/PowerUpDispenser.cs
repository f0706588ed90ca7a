/*
 * Reads one flex-data int as a PowerUp value and shows the matching mesh child (Magnet or Grow).
 * Update spins the rotator every frame and, after Animate(true), also bobs it. The first layer-3
 * trigger hides the rotator, shows the collect effect and raises the static events. UnpackFlexData
 * must run before the right mesh shows.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using MoreMountains.NiceVibrations;
using System;

namespace Main.CoreModule
{
    /// <summary>
    /// Holds a power-up that appears when its platform rises; while animated it bobs, and it always spins.
    /// </summary>
    public class PowerUpDispenser : Entity
    {
        /// <summary>
        /// Static event shared by all dispensers; subscribers must unsubscribe, because static
        /// delegates outlive scenes.
        /// </summary>
        public static Action<PowerUp> PowerUpCollected;
        /// <summary>
        /// Raised right after PowerUpCollected, and only for Magnet.
        /// </summary>
        public static Action MagnetBirth;
        [SerializeField] private float       rotationSpeed;
        [SerializeField] private float       movementSpeed;
        [SerializeField] private Transform   rotatorTransform;
        [SerializeField] private GameObject  magnetPowerUp;
        [SerializeField] private GameObject  growPowerUp;
                         private bool        collected;
        [SerializeField] private PowerUp     powerUp;
        [SerializeField] private GameObject  collectVFX;
                         private bool        isAnimated;
        /// <summary>
        /// Only switches the bobbing; the spin in Update runs either way.
        /// </summary>
        public                   void        Animate(bool isAnimated) { this.isAnimated = isAnimated; }
        public override          void        UnpackFlexData(List<int>    flexData)
        {
            // The cast is not range-checked, so any value other than Magnet or Grow leaves both
            // meshes hidden.
            powerUp = (PowerUp)flexData[0];
            EnablePowerUpMesh();
        }
        public static            string      GetPowerUpName(PowerUp      powerUp)  { return powerUp.ToString(); }
        public override          List<int>   PackFlexData() { return new List<int> { (int)powerUp }; }
        private                  void        EnablePowerUpMesh()
        {
            magnetPowerUp.SetActive(powerUp == PowerUp.Magnet);
            growPowerUp.SetActive(powerUp == PowerUp.Grow);
        }
        /// <summary>
        /// The player's stack (layer 3) takes the power-up once.
        /// </summary>
        private                  void        OnTriggerEnter(Collider other)
        {
            if (collected || other.gameObject.layer != 3) return;
            collected = true;
            // Update keeps turning this transform after it is hidden; hiding it just takes it off
            // screen.
            rotatorTransform.gameObject.SetActive(false);
            collectVFX.SetActive(true);
            PowerUpCollected?.Invoke(powerUp);
            if (powerUp == PowerUp.Magnet) MagnetBirth?.Invoke();
        }
        private                  void        Update()
        {
            rotatorTransform.Rotate(Vector3.up, rotationSpeed * Time.deltaTime);
            if (!isAnimated) return;
            Vector3 localPosition = rotatorTransform.localPosition;
            // Sets local y outright rather than adding to it, so y swings from 0.75 to 1.25; a
            // movementSpeed of 2 gives one full swing about every 3.14 s.
            rotatorTransform.localPosition = new Vector3(localPosition.x, 1f + Mathf.Sin(Time.time * movementSpeed) * 0.25f, localPosition.z);
        }
    }
}
