using System.Collections.Generic;
using ScoreSetV2_DamageNumber;
using UnityEngine;
using TMPro;
using MoreMountains.NiceVibrations;
using DamageNumbersPro;
using System;

namespace Main.CoreModule
{
    /// <summary>
    /// Holds a power-up that appears when its platform rises; Animate only sets a flag, and Update
    /// does nothing in the shown code.
    /// </summary>
    public class PowerUpDispenser : Entity
    {
        /// <summary>
        /// Static event shared by all dispensers; subscribers must unsubscribe, because static
        /// delegates outlive scenes.
        /// </summary>
        public static Action<PowerUp> PowerUpCollected;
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
        public                   void        Animate(bool isAnimated) { this.isAnimated = isAnimated; }
        public override          void        UnpackFlexData(List<int>    flexData) { }
        /// <summary>
        /// Always returns null for any power-up.
        /// </summary>
        public static            string      GetPowerUpName(PowerUp      powerUp)  { return null; }
        public override          List<int>   PackFlexData() { return null; }
        private                  void        EnablePowerUpMesh()           { }
        private                  void        OnTriggerEnter(Collider other) { }
        private                  void        Update()                      { }
    }
}
