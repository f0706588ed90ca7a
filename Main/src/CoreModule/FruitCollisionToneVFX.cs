using System;
using Main.AudioModule;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Sounds a fruit's knock as the fruits thrown out of a popsicle hit each other; a Sequence plays
    /// them one after another.
    /// </summary>
    public class FruitCollisionToneVFX : MonoBehaviour
    {
        public static ToneSequence Sequence => new ToneSequence();

        public void Play(AudioClip clip)
        {
            AudioPlayer.Instance.PlayClip(clip);
        }

        public class ToneSequence
        {
            private GameObject[] fruits = new GameObject[0];
            private Action<FruitCollisionToneVFX, int> played;

            public ToneSequence OnAllFruitCollideOnAir(GameObject[] fruitObjects, AudioClip clip)
            {
                fruits = fruitObjects;
                played = (tone, index) => tone.Play(clip);
                return this;
            }

            public ToneSequence SetOnFruitCollisionToneVFXPlayed(Action<FruitCollisionToneVFX, int> onPlayed)
            {
                played = onPlayed;
                return this;
            }

            /// <summary>
            /// Each fruit's knock, in order; the index tells which.
            /// </summary>
            public void Play()
            {
                for (int i = 0; i < fruits.Length; i++)
                {
                    played(fruits[i].GetComponent<FruitCollisionToneVFX>(), i);
                }
            }
        }
    }
}
