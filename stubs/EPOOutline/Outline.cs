// Stand-in for EPO's outline renderer and outlined objects: nothing is drawn; an outline keeps its colour, and the renderer is switched on and off as a component.
using UnityEngine;

namespace EPOOutline
{
    public class Outliner : MonoBehaviour
    {
    }

    public class Outlinable : MonoBehaviour
    {
        public Parameters OutlineParameters { get; } = new Parameters();

        public class Parameters
        {
            public Color Color { get; set; } = Color.white;
        }
    }
}
