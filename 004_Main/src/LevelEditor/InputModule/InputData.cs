using System.Collections.Generic;
using UnityEngine;

namespace Main.LevelEditor.InputModule
{
    public readonly struct InputData
    {
        /// <summary>
        /// Each list is read by mouse-button index, so each needs an entry for every button read.
        /// </summary>
        public InputData(List<bool> isMBActive, List<Vector2> deltas, float mmbZWorldDelta)
        {
        }

        public readonly bool LMBActive => default;
        public readonly bool RMBActive => default;
        public readonly bool MMBActive => default;
        /// <summary>
        /// Movement along world Z from the middle button, kept separate from its screen-space
        /// delta.
        /// </summary>
        public readonly float MMBZWorldDelta => default;
        public readonly Vector2 LMBDelta => default;
        public readonly Vector2 RMBDelta => default;
        public readonly Vector2 MMBDelta => default;
    }
}
