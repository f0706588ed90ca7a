// Stand-in for Unity's rendering objects (Material, Cubemap, renderers, meshes, textures, Camera, Animator, Shader globals, RenderSettings): nothing is drawn; they keep what is set on them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Material()
        {
        }

        public Material(Material source)
        {
            this.name = source.name;
            this.colors = new Dictionary<string, Color>(source.colors);
            this.values = new Dictionary<string, object>(source.values);
        }

        public void SetColor(string name, Color value)
        {
            this.colors[name] = value;
        }

        public Color GetColor(string name)
        {
            return this.colors.TryGetValue(name, out Color value) ? value : default;
        }

        public void SetFloat(string name, float value)
        {
            this.values[name] = value;
        }

        public float GetFloat(string name)
        {
            return this.values.TryGetValue(name, out object value) ? (float)value : 0f;
        }

        public void SetFloat(int nameID, float value) => this.SetFloat(Shader.NameOf(nameID), value);

        public void SetInteger(int nameID, int value) => this.values[Shader.NameOf(nameID)] = value;

        public void SetVector(int nameID, Vector4 value) => this.values[Shader.NameOf(nameID)] = value;

        public void SetTexture(int nameID, Texture2D value) => this.values[Shader.NameOf(nameID)] = value;

        public void SetTexture(string name, Texture2D value) => this.values[name] = value;
    }

    /// <summary>Per-renderer colour overrides.</summary>
    public class MaterialPropertyBlock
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

        internal void CopyTo(MaterialPropertyBlock other)
        {
            other.colors.Clear();
            foreach (KeyValuePair<string, Color> pair in this.colors)
            {
                other.colors[pair.Key] = pair.Value;
            }
        }
    }

    public class Cubemap : Object
    {
    }

    /// <summary>material and materials are the renderer's own copies of its shared materials, made on first use.</summary>
    public class Renderer : Component
    {
        private Material[] instances;
        private readonly MaterialPropertyBlock propertyBlock = new MaterialPropertyBlock();

        public bool enabled { get; set; } = true;

        public Material[] sharedMaterials { get; set; } = new Material[0];

        public Material sharedMaterial
        {
            get { return this.sharedMaterials.Length > 0 ? this.sharedMaterials[0] : null; }
            set { this.sharedMaterials = new[] { value }; this.instances = null; }
        }

        public Material[] materials
        {
            get
            {
                if (this.instances == null)
                {
                    this.instances = (this.sharedMaterials.Length > 0 ? this.sharedMaterials : new[] { new Material() }).Select(m => new Material(m)).ToArray();
                }
                return this.instances;
            }
        }

        public Material material
        {
            get { return this.materials[0]; }
            set { this.sharedMaterial = value; }
        }

        public void GetPropertyBlock(MaterialPropertyBlock block)
        {
            this.propertyBlock.CopyTo(block);
        }

        public void SetPropertyBlock(MaterialPropertyBlock block)
        {
            block.CopyTo(this.propertyBlock);
        }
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
        private readonly Dictionary<(int, int), Color> pixels = new Dictionary<(int, int), Color>();

        public Texture2D()
        {
        }

        /// <summary>
        /// The width and height are ignored here; Unity's Texture2D(width, height) makes a texture
        /// of that size.
        /// </summary>
        public Texture2D(int width, int height)
        {
        }

        public void SetPixel(int x, int y, Color color)
        {
            this.pixels[(x, y)] = color;
        }

        /// <summary>
        /// Apply does nothing in this stub, while Unity uploads the set pixels to the GPU.
        /// </summary>
        public void Apply()
        {
        }
    }

    /// <summary>A camera draws nothing here; its place and lens are kept. main is the first active one tagged MainCamera.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        public float farClipPlane { get; set; } = 1000f;

        public float orthographicSize { get; set; } = 5f;

        /// <summary>A perspective projection onto the host's screen; z is the depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(this.transform.rotation) * (position - this.transform.position);
            float half = MathF.Tan(this.fieldOfView * Mathf.Deg2Rad / 2f) * p.z;
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3((p.x / (half * aspect) + 1f) * Screen.width / 2f, (p.y / half + 1f) * Screen.height / 2f, p.z);
        }

        /// <summary>The ray from the camera through a point of the host's screen (the inverse of WorldToScreenPoint).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = MathF.Tan(this.fieldOfView * Mathf.Deg2Rad / 2f);
            float aspect = (float)Screen.width / Screen.height;
            Vector3 direction = new Vector3((position.x * 2f / Screen.width - 1f) * tan * aspect, (position.y * 2f / Screen.height - 1f) * tan, 1f);
            return new Ray(this.transform.position, this.transform.rotation * direction);
        }

        public static Camera main
        {
            // This stub does not check whether the Camera component itself is enabled; Unity's
            // Camera.main only returns an enabled camera.
            get { return Engine.gameObjects.Where(go => !go.destroyed && go.activeInHierarchy && go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    /// <summary>Plays no animation; its object carries the rig, and it keeps the triggers set on it.</summary>
    public class Animator : Behaviour
    {
        private readonly HashSet<string> triggers = new HashSet<string>();

        public void SetTrigger(string name)
        {
            this.triggers.Add(name);
        }
    }

    public static class Shader
    {
        private static readonly List<string> propertyNames = new List<string>();

        /// <summary>
        /// IDs here are list indices in order of first request, starting at 0. Unity also keeps one
        /// fixed ID per name, but its numbers differ.
        /// </summary>
        public static int PropertyToID(string name)
        {
            if (!propertyNames.Contains(name))
            {
                propertyNames.Add(name);
            }
            return propertyNames.IndexOf(name);
        }

        internal static string NameOf(int nameID) => propertyNames[nameID];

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
