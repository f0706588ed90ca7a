// Stand-in for the Quick Outline component: draws no outline; it is switched on and off and keeps its colour.
using UnityEngine;

public class Outline : MonoBehaviour
{
    public Color OutlineColor { get; set; } = Color.white;
}
