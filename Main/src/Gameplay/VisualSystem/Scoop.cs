using UnityEngine;

namespace Main.Gameplay.VisualSystem
{
    /// <summary>
    /// Ice cream of one colour in a slot of a cone's canvas, grown when a dispenser of its colour fills the cone.
    /// </summary>
    public class Scoop : MonoBehaviour, IceCream
    {
        [SerializeField] private int colorID;

        public int ColorID => colorID;
    }
}
