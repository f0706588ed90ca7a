// Stand-in for Unity's runtime services: Time, Debug, Application, Screen, Resources, TextAsset, ScriptableObject, Font, colliders and attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }

        public static float deltaTime { get; private set; }

        public static float unscaledTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get; private set; }

        /// <summary>
        /// Here this is the sum of the frame steps, so it stays the same within a frame. In Unity,
        /// realtimeSinceStartup is wall-clock time and changes between calls in the same frame.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;

        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }

    /// <summary>Each call prints one line to standard output.</summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("Log: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            LogError(string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            LogError(exception);
        }
    }

    public static class Application
    {
        public static event Action<string> deepLinkActivated;

        /// <summary>$GAME_DATA_DIR, else ./save.</summary>
        public static string persistentDataPath => Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "save";

        /// <summary>$GAME_PLATFORM (a RuntimePlatform name: Android, IPhonePlayer, WindowsPlayer), else Android.</summary>
        public static RuntimePlatform platform =>
            Enum.TryParse(Environment.GetEnvironmentVariable("GAME_PLATFORM"), out RuntimePlatform platform) ? platform : RuntimePlatform.Android;

        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;

        /// <summary>
        /// This stub only logs the URL; Unity opens it in the device's browser or in the app that
        /// handles it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        /// <summary>The device language: $GAME_LANGUAGE (a SystemLanguage name), else English.</summary>
        public static SystemLanguage systemLanguage =>
            Enum.TryParse(Environment.GetEnvironmentVariable("GAME_LANGUAGE"), out SystemLanguage language) ? language : SystemLanguage.English;
    }

    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer,
        WindowsPlayer,
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
    }

    /// <summary>A portrait phone screen.</summary>
    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1080 by 1920 whatever the window is, while Unity reports the
        /// current screen or window size.
        /// </summary>
        public static int width => 1080;

        public static int height => 1920;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public class ScriptableObject : Object
    {
    }

    public class Font : Object
    {
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Host: an asset (prefab, ScriptableObject) that Load finds under the path.</summary>
        public static void Register(string path, Object asset)
        {
            assets[path] = asset;
        }

        /// <summary>The assets the host registered under the folder, or the TextAssets of that folder beside the program, by name.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            IEnumerable<string> files = Directory.Exists(folder) ? Directory.GetFiles(folder).OrderBy(f => f) : Enumerable.Empty<string>();
            return assets.Where(a => a.Key.StartsWith(path + "/")).Select(a => a.Value)
                .Concat(files.Select(f => Load<Object>(Path.Combine(path, Path.GetFileNameWithoutExtension(f)))))
                .OfType<T>().ToArray();
        }

        /// <summary>An asset the host registered, or a TextAsset from a Resources/ folder beside the program (any extension); else null.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (assets.TryGetValue(path, out Object asset))
            {
                return asset as T;
            }
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string file = Directory.Exists(folder)
                ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault()
                : null;
            if (file == null || !typeof(T).IsAssignableFrom(typeof(TextAsset)))
            {
                return null;
            }
            return (T)(Object)new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
        }
    }
}

namespace UnityEngine
{
    /// <summary>A collider is a box in world space (see Engine's trigger contacts); other kinds than BoxCollider are a unit box.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public bool isTrigger { get; set; }

        internal virtual (Vector3 center, Vector3 size) LocalBox => (Vector3.zero, Vector3.one);

        internal bool Overlaps(Collider other)
        {
            (Vector3 a, Vector3 aHalf) = this.WorldBox();
            (Vector3 b, Vector3 bHalf) = other.WorldBox();
            return Math.Abs(a.x - b.x) < aHalf.x + bHalf.x && Math.Abs(a.y - b.y) < aHalf.y + bHalf.y && Math.Abs(a.z - b.z) < aHalf.z + bHalf.z;
        }

        /// <summary>Where the ray enters the collider's box (slab test), if it does.</summary>
        internal bool IntersectRay(Ray ray, out float distance)
        {
            (Vector3 center, Vector3 half) = this.WorldBox();
            // Because near starts at 0, a ray whose origin lies inside a box hits it at distance
            // 0. Unity's Physics.Raycast does not detect a collider that contains the ray origin.
            float near = 0f;
            float far = float.MaxValue;
            for (int axis = 0; axis < 3; axis++)
            {
                float origin = ray.origin[axis] - center[axis];
                float direction = ray.direction[axis];
                if (Math.Abs(direction) < 1e-6f)
                {
                    if (Math.Abs(origin) > half[axis]) { distance = 0f; return false; }
                    continue;
                }
                float t1 = (-half[axis] - origin) / direction;
                float t2 = (half[axis] - origin) / direction;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near <= far;
        }

        private (Vector3 center, Vector3 half) WorldBox()
        {
            Vector3 size = Vector3.Scale(this.transform.lossyScale, this.LocalBox.size);
            return (this.transform.TransformPoint(this.LocalBox.center), new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)) * 0.5f);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;

        internal override (Vector3 center, Vector3 size) LocalBox => (this.center, this.size);
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        /// <summary>The nearest enabled collider the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                if (collider.enabled && collider.IntersectRay(ray, out float distance) && distance < nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { collider = collider, distance = distance, point = ray.origin + ray.direction * distance };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; }

        public Vector3 direction { get; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }

        public Vector3 point { get; set; }

        public float distance { get; set; }
    }

    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }

        public string menuName { get; set; }

        public int order { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ColorUsageAttribute : Attribute
    {
        public ColorUsageAttribute(bool showAlpha, bool hdr)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    /// <summary>The Engine calls these static methods once, after the first scene has loaded.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
    }
}

namespace UnityEngine.Serialization
{
    /// <summary>Keeps a field's data under an earlier name.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName)
        {
        }
    }
}
