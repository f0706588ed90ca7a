/*
 * Carries one frame of level-editor mouse state, with the left, right and middle buttons at
 * indices 0, 1 and 2 of each list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Main.LevelEditor.InputModule
{
    public readonly struct InputData
    {
        public InputData(List<bool> isMBActive, List<Vector2> deltas, float mmbZWorldDelta)
        {
            this.isMBActive = isMBActive;
            this.deltas = deltas;
            this.mmbZWorldDelta = mmbZWorldDelta;
        }

        private readonly List<bool> isMBActive;
        private readonly List<Vector2> deltas;
        private readonly float mmbZWorldDelta;

        /// <summary>
        /// Null lists read as inactive with zero deltas, as in default(InputData); non-null lists
        /// need three entries. The caller's lists are kept, so later changes show through.
        /// </summary>
        public readonly bool LMBActive => isMBActive != null && isMBActive[0];
        public readonly bool RMBActive => isMBActive != null && isMBActive[1];
        public readonly bool MMBActive => isMBActive != null && isMBActive[2];
        public readonly float MMBZWorldDelta => mmbZWorldDelta;
        public readonly Vector2 LMBDelta => deltas == null ? Vector2.zero : deltas[0];
        public readonly Vector2 RMBDelta => deltas == null ? Vector2.zero : deltas[1];
        public readonly Vector2 MMBDelta => deltas == null ? Vector2.zero : deltas[2];
    }
}
