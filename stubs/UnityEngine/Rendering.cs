// Stand-in for Unity's rendering objects (Material, Cubemap, renderers, Shader globals, RenderSettings): nothing is drawn; they keep what is set on them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value)
        {
            this.colors[name] = value;
        }

        public Color GetColor(string name)
        {
            return this.colors.TryGetValue(name, out Color value) ? value : default;
        }
    }

    public class Cubemap : Object
    {
    }

    public class Renderer : Component
    {
        public Material[] sharedMaterials { get; set; } = new Material[0];
    }

    public class MeshRenderer : Renderer
    {
    }

    public static class Shader
    {
        private static readonly Dictionary<string, Color> globalColors = new Dictionary<string, Color>();

        public static void SetGlobalColor(string name, Color value)
        {
            globalColors[name] = value;
        }

        public static Color GetGlobalColor(string name)
        {
            return globalColors.TryGetValue(name, out Color value) ? value : default;
        }
    }

    public static class RenderSettings
    {
        public static Cubemap customReflection { get; set; }
    }
}
