/*
 * Eases four finger joints, two on the thumb and two on the index finger, toward one of two poses
 * set in the Inspector. SetMoldStance or SetPopsicleStance copies one pose's Euler angles into the
 * target fields. Each Update then turns every joint's local rotation a step closer. A stance call
 * therefore changes only the targets, and the motion follows over the next frames.
 */
using UnityEngine;

namespace Main.CoreModule
{
    public class HandAnimator : MonoBehaviour
    {
        /// <summary>
        /// Each joint has a Transform and two local Euler-angle poses, one for holding a mold and
        /// one for holding a popsicle.
        /// </summary>
        [SerializeField]
        private Transform thumbInter;
        [SerializeField]
        private Vector3 thumbInterMold;
        [SerializeField]
        private Vector3 thumbInterPopsicle;
        [SerializeField]
        private Transform thumbDist;
        [SerializeField]
        private Vector3 thumbDistMold;
        [SerializeField]
        private Vector3 thumbDistPopsicle;
        [SerializeField]
        private Transform indexProx;
        [SerializeField]
        private Vector3 indexProxMold;
        [SerializeField]
        private Vector3 indexProxPopsicle;
        [SerializeField]
        private Transform indexInter;
        [SerializeField]
        private Vector3 indexInterMold;
        [SerializeField]
        private Vector3 indexInterPopsicle;

        /// <summary>
        /// These are the targets the joints are easing toward. Only the stance methods write them,
        /// and Update reads them every frame.
        /// </summary>
        private Vector3 thumbDistRotation;
        private Vector3 thumbInterRotation;
        private Vector3 indexProxRotation;
        private Vector3 indexInterRotation;

        public void SetMoldStance()
        {
            this.thumbDistRotation = this.thumbDistMold;
            this.thumbInterRotation = this.thumbInterMold;
            this.indexProxRotation = this.indexProxMold;
            this.indexInterRotation = this.indexInterMold;
        }

        public void SetPopsicleStance()
        {
            this.thumbDistRotation = this.thumbDistPopsicle;
            this.thumbInterRotation = this.thumbInterPopsicle;
            this.indexProxRotation = this.indexProxPopsicle;
            this.indexInterRotation = this.indexInterPopsicle;
        }

        public void SetScreenshotStance()
        {
        }

        /// <summary>
        /// The hand starts closed on a mold.
        /// </summary>
        void Awake()
        {
            this.SetMoldStance();
        }

        /// <summary>
        /// Each joint turns toward the pose's rotation, so a change of stance is eased over a few frames.
        /// </summary>
        protected virtual void Update()
        {
            // The step is a fraction of the remaining angle, not a fixed speed. At 60 fps t is
            // about 0.17, so each frame closes about a sixth of the gap. Quaternion.Lerp clamps t
            // to 1, so at 10 fps or lower a joint jumps straight to its target.
            float t = 10f * Time.deltaTime;
            this.thumbDist.localRotation = Quaternion.Lerp(this.thumbDist.localRotation, Quaternion.Euler(this.thumbDistRotation), t);
            this.thumbInter.localRotation = Quaternion.Lerp(this.thumbInter.localRotation, Quaternion.Euler(this.thumbInterRotation), t);
            this.indexProx.localRotation = Quaternion.Lerp(this.indexProx.localRotation, Quaternion.Euler(this.indexProxRotation), t);
            this.indexInter.localRotation = Quaternion.Lerp(this.indexInter.localRotation, Quaternion.Euler(this.indexInterRotation), t);
        }
    }
}
