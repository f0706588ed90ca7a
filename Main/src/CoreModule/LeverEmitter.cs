/*
 * Reports, while the level is playing, how far its lever has travelled on a numbered channel
 * through the static Pushed event. It raises ReachedEnd once, with a lever sound, when the lever
 * reaches its end. Unpacking flex data sets the channel, shows it on the label and asks the
 * Switchboard to connect it.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Main.CoreModule
{
    public class LeverEmitter : Entity
    {
        [SerializeField] private TextMeshPro channelTextMesh;
        [SerializeField] private Transform leverTransform;
        [SerializeField] private BoxCollider leverCollider;

        private bool reachedEnd;
        public static Action<int, float> Pushed;
        public static Action ReachedEnd;

        private int channel;
        private int playerLayerMask;
        private bool isConnected;

        public override List<int> PackFlexData() => new List<int>() { channel, };
        public override void UnpackFlexData(List<int> flexData)
        {
            channel = flexData[0];
            channelTextMesh.text = channel.ToString();
            isConnected = Switchboard.Instance.TryConnect(channel.ToString());
        }

        private void Awake() => playerLayerMask = 1 << 13;

        private void LateUpdate()
        {
            if (LevelManager.IsPlaying)
            {
                if (!reachedEnd)
                {
                    // Maps local x from -0.05…0.15 onto 0…1, so x = 0.05 gives 0.5. Values past
                    // either end fall outside that range, unclamped.
                    float progress = (leverTransform.localPosition.x - (-0.05f)) / (0.15f - (-0.05f));
                    Pushed?.Invoke(channel, progress);
                }

                if (leverTransform.localPosition.x <= -0.05f)
                {
                    // reachedEnd makes ReachedEnd fire only once and stops Pushed reports on later
                    // frames.
                    if (reachedEnd) return;
                    ReachedEnd?.Invoke();
                    reachedEnd = true;
                    Emitter.EmitAudio("lever", transform.position);
                }
            }
        }
    }
}
