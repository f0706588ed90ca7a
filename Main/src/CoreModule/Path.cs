/*
 * A class whose only state is a private start position.
 */
using UnityEngine;

namespace Main.CoreModule
{
    public class Path
    {
        private Vector3 startPosition;
    }
}
