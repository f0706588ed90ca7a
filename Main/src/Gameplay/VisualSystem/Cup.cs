using System.Collections.Generic;
using System.Linq;
using Main.CoreModule;
using UnityEngine;

namespace Main.Gameplay.VisualSystem
{
    /// <summary>
    /// The mold of a popsicle as a cup that juice dispensers fill; its fills are one per juice colour.
    /// </summary>
    public class Cup : MonoBehaviour
    {
        public IEnumerable<Transform> Fill => GetComponentsInChildren<Filler>().Select(filler => filler.transform);

        public void SetJuice(JuiceDispenser juiceDispenser)
        {
            GetComponent<Popsicle>().AddJuice();
        }
    }
}
