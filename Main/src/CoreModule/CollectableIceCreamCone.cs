/*
 * Makes an ice cream cone pickup of a given rank fly to the player once a layer-3 collider touches
 * it and the container model allows that rank. Touch hides every cone model, marks the pickup as
 * flying and calls FlyToPlayer. FlyToPlayer registers the rank with CurrentPickingContainerModel,
 * tweens the object into the cone flying container, raises Collected with the rank and destroys
 * the object after half a second. The rank is saved as the one flex data int.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Main.CoreModule
{
    public class CollectableIceCreamCone : Entity
    {
        [SerializeField] private List<GameObject> coneObjects;
        public static Action<int> Collected;

        private int rank;
        private bool collected;
        private float flyingSpeed;

        public bool IsFlying { get; private set; }

        public void FlyToPlayer()
        {
            IsFlying = true;
            CurrentPickingContainerModel.Instance.Take(rank);
            var scale = transform.localScale;
            transform.SetParent(ConeFlyingToPlayerFlyingContainer.Instance.Transform);
            transform.localScale = scale;
            transform.DOLocalMove(Vector3.zero, 0.5f)
                .SetEase(Ease.InCubic).OnComplete(()=>Collected?.Invoke(rank));
            transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.OutCubic).OnComplete(()=>Destroy(gameObject));
        }

        /// <summary>
        /// Whether the stack takes this cone now, touched or pulled by the magnet: one cone a popsicle.
        /// </summary>
        public bool CanBeCollected()
        {
            return CurrentPickingContainerModel.Instance.AllowContainer(rank, out _);
        }

         public override List<int> PackFlexData()
        {
            return new List<int> { rank };
        }

        public override void UnpackFlexData(List<int> flexData)
        {
            // rank also indexes coneObjects in LateUpdate, so it must be below that list's count.
            rank = flexData[0];
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.layer != 3) return;
            // Already flying (touched or pulled by the magnet): collected once only.
            if (IsFlying) return;
        
            if (!CurrentPickingContainerModel.Instance.AllowContainer(rank, out var targetCollectIndex)) return;
        
            Camera.main.DOShakeRotation(0.3f,15,10,15);
        
            // All cone models are hidden, not only the one matching rank.
            foreach (var coneObject in coneObjects)
            {
                coneObject.SetActive(false);
            }
        
            IsFlying = true;
            collected = true;
            FlyToPlayer();
        
            PickableTutorial.Instance.OnCollect(rank);
        }

        private void LateUpdate()
        {
            if (collected)
            {
                // The lerp fraction grows by frame time, so after 0.25 s each frame closes a
                // quarter of the remaining gap; collected is set only on touch, so direct
                // FlyToPlayer calls skip this.
                flyingSpeed += Time.deltaTime;
                coneObjects[rank].transform.position =
                    Vector3.Lerp(transform.position, ConeFlyingToPlayerFlyingContainer.Instance.Transform.position,
                        flyingSpeed);
            }
        }
    }
}
