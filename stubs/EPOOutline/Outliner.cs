// Stand-in for EPO's outline renderer: draws nothing; it is switched on and off as a component.
using UnityEngine;

namespace EPOOutline
{
    public class Outliner : MonoBehaviour
    {
    }
}
