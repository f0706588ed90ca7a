using System;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// An ornament that an inserter puts on a popsicle; its transform is the piece that is knocked in.
    /// </summary>
    [Serializable]
    public class Ornament
    {
        [SerializeField] private Transform transform;

        public Ornament()
        {
        }

        public Ornament(Transform transform)
        {
            this.transform = transform;
        }

        public Transform Transform => transform;
    }
}
