/*
 * Moves a set of runway segments to a height sent by a lever on the same channel. Every
 * LeverEmitter.Pushed event is heard, but only a matching channel acts, and the channel number is
 * shown on the text mesh.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using MoreMountains.NiceVibrations;

namespace Main.CoreModule
{
    public class PerpendicularRunwayLeverReceiver : Entity
    {
        [SerializeField] private TextMeshPro                    channelTextMesh;
        [SerializeField] private List<Transform>                segments;

        private int         channel;
        
        private int         segment;

        /// <summary>
        /// How many segments a receiver moves: one for each lane of the runway.
        /// </summary>
        public static int SegmentsCount
        {
            get
            {
                return 5;
            }
        }
        
        public override List<int> PackFlexData()
        {
            return new List<int> { channel };
        }       

        public override void UnpackFlexData(List<int> flexData)
        {
            // Reads the first entry only, so flexData must hold at least one value.
            channel = flexData[0];
            channelTextMesh.text = channel.ToString();
        }

        private void OnEnable()
        {
            LeverEmitter.Pushed += OnLeverEmitterPushed;
        }

        private void OnDisable()
        {
            LeverEmitter.Pushed -= OnLeverEmitterPushed;
        }

        private void OnLeverEmitterPushed(int channel, float offset)
        {
            if (this.channel != channel)
                return;

            foreach (Transform segment in segments)
            {
                // Only y changes, to 0.6 below the offset, so an offset of 1 puts each segment at
                // y 0.4.
                segment.transform.position = new Vector3(segment.transform.position.x, offset - 0.6f, segment.transform.position.z);
            }
        }
    }
}
