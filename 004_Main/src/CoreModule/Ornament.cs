using System;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// An ornament that an inserter puts on a popsicle; its transform is the model that is shown.
    /// </summary>
    [Serializable]
    public class Ornament
    {
        [SerializeField] private Transform transform;

        public Transform Transform => transform;
    }
}
