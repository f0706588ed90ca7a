// Stand-in for Unity's UI (Canvas, CanvasGroup, UnityEngine.UI graphics, Button and layout groups, EventSystems): plain objects that keep what is set on them.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>For a screen-space canvas: the screen point in the rectangle's own space.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(screenPoint);
            return true;
        }
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }

        public Camera worldCamera { get; set; }

        public int sortingOrder { get; set; }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace,
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }

    public enum TextAnchor
    {
        MiddleCenter,
    }

    public enum HorizontalWrapMode
    {
        Wrap,
        Overflow,
    }

    public enum VerticalWrapMode
    {
        Truncate,
        Overflow,
    }
}

namespace UnityEngine.UI
{
    /// <summary>Scales the canvas to the screen; nothing is laid out.</summary>
    public sealed class CanvasScaler : Behaviour
    {
        public float matchWidthOrHeight { get; set; }
    }

    public class Graphic : MonoBehaviour
    {
        public virtual Color color { get; set; } = Color.white;

        public virtual Material material { get; set; } = new Material();

        public RectTransform rectTransform => (RectTransform)this.transform;
    }

    public class Text : Graphic
    {
        public virtual string text { get; set; } = "";

        public Font font { get; set; }

        public int fontSize { get; set; } = 14;

        public TextAnchor alignment { get; set; }

        public HorizontalWrapMode horizontalOverflow { get; set; }

        public VerticalWrapMode verticalOverflow { get; set; }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }

        private float fillAmountValue = 1f;

        /// <summary>Kept between 0 and 1, as Unity does.</summary>
        public float fillAmount
        {
            get { return this.fillAmountValue; }
            set { this.fillAmountValue = Mathf.Clamp01(value); }
        }
    }

    public sealed class GraphicRaycaster : Behaviour
    {
    }

    public sealed class VerticalLayoutGroup : Behaviour
    {
    }

    public sealed class HorizontalLayoutGroup : Behaviour
    {
    }

    public class Button : MonoBehaviour, IPointerClickHandler
    {
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        /// <summary>A button that is not interactable ignores clicks.</summary>
        public bool interactable { get; set; } = true;

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (this.interactable)
            {
                this.onClick.Invoke();
            }
        }

        public class ButtonClickedEvent : UnityEvent
        {
        }
    }
}

namespace UnityEngine.EventSystems
{
    using System.Linq;
    using UnityEngine.UI;

    /// <summary>The scene's input module: the one last enabled is current.</summary>
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        /// <summary>Whether the pointer is on an active UI graphic: its rect, in screen pixels, is sizeDelta around its position.</summary>
        public bool IsPointerOverGameObject()
        {
            Vector2 pointer = Input.mousePosition;
            return Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Graphic>()).Any(graphic =>
            {
                Vector3 center = graphic.rectTransform.position;
                Vector2 size = graphic.rectTransform.sizeDelta;
                return graphic.enabled && System.Math.Abs(pointer.x - center.x) * 2f <= size.x && System.Math.Abs(pointer.y - center.y) * 2f <= size.y;
            });
        }

        private void OnEnable()
        {
            current = this;
        }

        private void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
        }
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    /// <summary>The host's click command calls it on the clicked object.</summary>
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
