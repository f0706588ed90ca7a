using System.Collections.Generic;
using DamageNumbersPro;
using UnityEngine;
using TMPro;
using MoreMountains.NiceVibrations;

namespace Main.CoreModule
{
    /// <summary>
    /// Moves all its segments to follow a lever on the same channel.
    /// </summary>
    public class PerpendicularRunwayLeverReceiver : Entity
    {
        [SerializeField] private TextMeshPro                    channelTextMesh;
        [SerializeField] private List<Transform>                segments;

        private int         channel;
        
        private int         segment;

        public static int SegmentsCount
        {
            get
            {
                // Always 0 regardless of any instance.
                return 0;
            }
        }
        
        public override List<int> PackFlexData()
        {
            return null;
        }       

        public override void UnpackFlexData(List<int> flexData)
        {
        }

        private void OnEnable()
        {
            LeverEmitter.RunwayLeverHandleMoved += OnLeverEmitterPushed;
        }

        private void OnDisable()
        {
            LeverEmitter.RunwayLeverHandleMoved -= OnLeverEmitterPushed;
        }

        private void OnLeverEmitterPushed(int channel, float offset)
        {
            // Events from every lever reach every receiver; only the matching channel reacts.
            if (this.channel != channel)
                return;

            foreach (Transform segment in segments)
            {
                // Sets an absolute height of offset - 0.6; an offset of 1 gives y 0.4, and x and z
                // are kept.
                segment.transform.position = new Vector3(segment.transform.position.x, offset - 0.6f, segment.transform.position.z);
            }
        }
    }
}
