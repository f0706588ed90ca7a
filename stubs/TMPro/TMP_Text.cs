// Stand-in for TextMesh Pro's text components: they keep their text; nothing is laid out.
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : Graphic
    {
        public virtual string text { get; set; } = "";

        public UnityEngine.Color outlineColor { get; set; } = UnityEngine.Color.black;

        /// <summary>The text's extent, reckoned at half an em a character on a 36-point line: nothing is laid out.</summary>
        public UnityEngine.Bounds textBounds => new UnityEngine.Bounds(UnityEngine.Vector3.zero, new UnityEngine.Vector3(this.text.Length * 18f, 36f, 0f));
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }
}
