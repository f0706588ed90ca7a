/*
 * Makes a mold pickup whose popsicle ID selects, through PopsicleModel, the sauce and mold type
 * that the container model must allow. On touch by a layer-3 collider it hides its mesh, raises
 * FlyingToPlayer, then calls FlyToPlayer. FlyToPlayer reparents the mold to the mold flying
 * container, tweens it to that origin, raises Collected with the mold itself and destroys it after
 * half a second. Awake gives each instance a mesh and a rotation from MoldMeshProvider. Only the
 * popsicle ID is saved in the flex data.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Main.CoreModule
{
    public class CollectableMold : Entity
    {
        private MeshFilter meshFilter;
        private Transform meshTransform;

        public static Action<CollectableMold> Collected;
        public static Action<CollectableMold> FlyingToPlayer;

        private bool collected;
        private float flyingSpeed;

        public int PopsicleID { get; private set; }

        public bool IsFlying { get; private set; }

        public void FlyToPlayer()
        {
            IsFlying = true;

            var scale = transform.localScale;
            var isFlipped = IsFlipped;
            transform.SetParent(MoldFlyingToPlayerFlyingContainer.Instance.Transform);
            var localScale = transform.localScale;
            // Reparenting changed the local scale to keep world size; multiplying by the old local
            // scale gives each axis the product of the two, e.g. a new 0.5 times an old 2 gives 1.
            localScale = new Vector3(localScale.x * scale.x, localScale.y * scale.y, localScale.z * scale.z);
            transform.localScale = localScale;
            OverrideIsFlipped(isFlipped);

            transform.DOLocalMove(Vector3.zero, 0.5f)
                .SetEase(Ease.InCubic).OnComplete(()=>Collected?.Invoke(this));
            transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.OutCubic).OnComplete(()=>Destroy(gameObject));
        }

        public override List<int> PackFlexData()
        {
            return new List<int> { PopsicleID };
        }

        public override void UnpackFlexData(List<int> flexData)
        {
            PopsicleID = flexData[0];
        }

        private void Awake()
        {
            meshFilter = GetComponentInChildren<MeshFilter>();
            meshTransform = GetComponentInChildren<MeshFilter>().transform;

            // The mesh index comes from SequencedIndex.Increase and the rotation from
            // SequencedIndex.Value read after it, so these two lines keep this order.
            meshFilter.mesh = MoldMeshProvider.Instance.Meshes[SequencedIndex.Increase].mesh;
            meshTransform.localEulerAngles = new Vector3(0, MoldMeshProvider.Instance.Meshes[SequencedIndex.Value].rotation, 0);
        }

        private void LateUpdate()
        {
            if (collected)
            {
                flyingSpeed += Time.deltaTime;
                transform.position = Vector3.Lerp(transform.position,
                    MoldFlyingToPlayerFlyingContainer.Instance.Transform.position, flyingSpeed);
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.layer != 3) return;
            // Already flying (touched or pulled by the magnet): collected once only.
            if (IsFlying) return;

            if (!CurrentPickingContainerModel.Instance.AllowContainer(
                    PopsicleModel.Instance.Data[PopsicleID].SauceType, PopsicleModel.Instance.Data[PopsicleID].MoldType,
                    out var targetCollectIndex)) return;

            Camera.main.DOShakeRotation(0.3f,15,10,15);

            meshFilter.gameObject.SetActive(false);
            IsFlying = true;

            collected = true;
            // Listeners on FlyingToPlayer (a moving track) let go of the mold before it flies.
            FlyingToPlayer?.Invoke(this);
            FlyToPlayer();

            PickableTutorial.Instance.OnCollect(this);
        }

        private void OnDrawGizmos()
        {
        }
    }
}
