using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// A topping on a popsicle: its pieces and its sauce.
    /// </summary>
    public class PopsicleToppingStack : MonoBehaviour
    {
        [SerializeField] private List<Layer> layers = new List<Layer>();

        public IDictionary<ToppingMaterialType, ToppingData> Toppings => layers.ToDictionary(layer => layer.type, layer => layer.data);

        [Serializable]
        public class Layer
        {
            public ToppingMaterialType type;
            public ToppingData data = new ToppingData();
        }
    }
}
