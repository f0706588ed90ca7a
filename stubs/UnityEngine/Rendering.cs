// Stand-in for Unity's rendering objects (Material, Cubemap, renderers, meshes, textures, Camera, Animator, Shader globals, RenderSettings): nothing is drawn; they keep what is set on them.
using System.Collections.Generic;
using System.Linq;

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
        public bool enabled { get; set; } = true;

        public Material[] sharedMaterials { get; set; } = new Material[0];
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Mesh : Object
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public class Texture2D : Object
    {
    }

    /// <summary>A camera draws nothing here; its place and lens are kept. main is the first active one tagged MainCamera.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        public float farClipPlane { get; set; } = 1000f;

        public static Camera main
        {
            get { return Engine.gameObjects.Where(go => !go.destroyed && go.activeInHierarchy && go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    /// <summary>Plays no animation; its object carries the rig.</summary>
    public class Animator : Behaviour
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
