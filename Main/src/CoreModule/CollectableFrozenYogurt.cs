/*
 * Makes a frozen yogurt pickup fly into a shared flying container once a layer-3 collider touches
 * it and the stack has room for it. FlyToPlayer is the common path: touch calls it after the room
 * check, and other callers can call it directly after CanBeCollected. It registers the yogurt with
 * CurrentPickingContainerModel and reparents the object. It then tweens the object to the
 * container origin while shrinking it over half a second, raises Collected with the yogurt kind,
 * and destroys the object. The yogurt kind is the only saved state, kept as one int in the flex
 * data.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Main.CoreModule
{
    public class CollectableFrozenYogurt : Entity
    {
        [SerializeField] private MeshRenderer meshRenderer;
        /// <summary>
        /// Raised with the yogurt kind when the move tween ends; it is static, so it fires for
        /// every instance.
        /// </summary>
        public static Action<FrozenYogurt> Collected;

        private FrozenYogurt frozenYogurt;
        private bool collected;
        private float flyingSpeed;

        public bool IsFlying { get; private set; }

        public void FlyToPlayer()
        {
            IsFlying = true;
            // Registration happens here, so every caller of FlyToPlayer counts the scoop, not just
            // the touch path.
            CurrentPickingContainerModel.Instance.Take(frozenYogurt);
            var scale = transform.localScale;
            // SetParent keeps world size by changing the local scale; restoring the saved local
            // scale makes the object take the container's scale instead.
            transform.SetParent(FrozenYogurtFlyingToPlayerFlyingContainer.Instance.Transform);
            transform.localScale = scale;
            transform.DOLocalMove(Vector3.zero, 0.5f)
                .SetEase(Ease.InCubic).OnComplete(()=>Collected?.Invoke(frozenYogurt));
            transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.OutCubic).OnComplete(()=>Destroy(gameObject));
        }

        public override List<int> PackFlexData()
        {
            return new List<int> { (int)frozenYogurt };
        }

        public override void UnpackFlexData(List<int> flexData)
        {
            frozenYogurt = (FrozenYogurt)flexData[0];
        }

        /// <summary>
        /// Whether the stack takes this yogurt now, touched or pulled by the magnet: its front container
        /// has room for another scoop.
        /// </summary>
        public bool CanBeCollected()
        {
            if (!CurrentPickingContainerModel.Instance.AllowContainer(frozenYogurt,
                    out var targetCollectIndex, out var mappedCone)) return false;
            var currentCollectedCount = 0;
            foreach (var collectable in CurrentPickingContainerModel.Instance.CollectedItems)
            {
                if (collectable.GetType() == typeof(FrozenYogurt))
                {
                    currentCollectedCount += 1;
                }
            }
            // The limit applies to the containers that have one configured; past those, no limit is
            // checked.
            if (targetCollectIndex < ContainerLimits.IceCreamLimitsForContainers.Count)
            {
                // Example: with limits [3, 5], target index 1 and 5 yogurts counted, this returns
                // false.
                if (currentCollectedCount >= ContainerLimits.IceCreamLimitsForContainers[targetCollectIndex])
                    return false;
            }
            return true;
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.layer != 3) return;
            // Already flying (touched or pulled by the magnet): collected once only.
            if (IsFlying) return;
        
            if (!CanBeCollected()) return;
            Debug.Log("FY CHECK");
        
            Camera.main.DOShakeRotation(0.3f,15,10,15);
        
            meshRenderer.enabled = false;
            IsFlying = true;
            collected = true;
            FlyToPlayer();
            PickableTutorial.Instance.OnCollect(frozenYogurt);
        }
        
        private void LateUpdate()
        {
            if (collected)
            {
                flyingSpeed += Time.deltaTime;
                transform.position =
                    Vector3.Lerp(transform.position, FrozenYogurtFlyingToPlayerFlyingContainer.Instance.Transform.position,
                        flyingSpeed);
            }
        }
    }
}
