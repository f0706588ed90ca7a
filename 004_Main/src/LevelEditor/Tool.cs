using UnityEngine;

namespace Main.LevelEditor
{
    /// <summary>
    /// Base class for editor tools. The editor forwards selection, grid input and delete events to
    /// the active tool, and every handler defaults to doing nothing.
    /// </summary>
    public abstract class Tool : MonoBehaviour
    {
        public abstract string Name { get; }

        public virtual void OnToolSelected() { }
        public virtual void OnToolToggled() { }
        public virtual void OnToolDeselected() { }
        public virtual void OnGridClick(Vector2Int position) { }
        /// <summary>
        /// A drag arrives as Begin, then any number of Drag calls with from/to cells, then End.
        /// </summary>
        public virtual void OnGridDragBegin(Vector2Int from) { }
        public virtual void OnGridDrag(Vector2Int from, Vector2Int to) { }
        public virtual void OnGridDragEnd(Vector2Int from, Vector2Int to) { }
        public virtual void OnDelete() { }
        public virtual void OnContextualMenuInvoked(Vector2 inputPosition) { }
    }
}
