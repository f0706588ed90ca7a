using System.Collections.Generic;
using UnityEngine;

namespace Main.Gameplay.VisualSystem
{
    /// <summary>
    /// A cone that ice-cream dispensers fill: its cream particles and the slots its scoops sit in.
    /// </summary>
    public class Cone : MonoBehaviour
    {
        [SerializeField] private ParticleSystem creamParticles;
        [SerializeField] private List<Transform> canvas = new List<Transform>();

        public IceCream IceCream { get; private set; }
        public bool IsFilled { get; private set; }
        public ParticleSystem CreamParticles => creamParticles;
        public IEnumerable<Transform> Canvas => canvas;

        public void SetIceCream(IceCream iceCream)
        {
            IceCream = iceCream;
            IsFilled = true;
        }
    }
}
