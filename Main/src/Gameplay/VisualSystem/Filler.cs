using UnityEngine;

namespace Main.Gameplay.VisualSystem
{
    /// <summary>
    /// The fill of a cup for one juice colour.
    /// </summary>
    public class Filler : MonoBehaviour
    {
        [SerializeField] private int colorID;

        public int ColorID => colorID;
    }
}
