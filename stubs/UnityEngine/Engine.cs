// Stand-in for Unity's player loop, with trigger contacts between box colliders. Engine.Frame is the stand-in's own entry: the host and the tests drive frames with it; project code never calls it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly HashSet<Component> awoken = new HashSet<Component>();
        private static readonly HashSet<Component> started = new HashSet<Component>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly List<(int frame, Action action)> later = new List<(int, Action)>();
        private static readonly List<(float time, Action action)> timed = new List<(float, Action)>();
        private static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        private static bool initializedOnLoad;

        /// <summary>For the tween stand-in: steps its tweens once a frame, after the coroutines.</summary>
        internal static Action Tweens;

        /// <summary>Every live GameObject, in creation order.</summary>
        public static IReadOnlyList<GameObject> Objects => gameObjects;

        /// <summary>The player quitting: each behaviour hears OnApplicationQuit.</summary>
        public static void Quit()
        {
            // Unlike Unity, nothing is disabled or destroyed after this, so OnDisable and
            // OnDestroy are not heard on quit.
            Behaviours().ToList().ForEach(b => Call(b, "OnApplicationQuit"));
        }

        /// <summary>One frame of dt unscaled seconds: Start, Update, coroutines, LateUpdate, end of frame, destroys.</summary>
        public static void Frame(float dt = 1f / 60f)
        {
            // FixedUpdate is never called, unlike Unity's loop, which runs it and the physics step
            // before Update.
            Time.Advance(dt);
            Behaviours().Where(b => !started.Contains(b)).ToList().ForEach(b =>
            {
                started.Add(b);
                if (Call(b, "Start") is System.Collections.IEnumerator routine)
                {
                    b.StartCoroutine(routine);
                }
            });
            // A behaviour made during this frame's Start calls waits for its own Start, next frame, before it updates.
            Behaviours().Where(started.Contains).ToList().ForEach(b => Call(b, "Update"));
            later.Where(l => l.frame <= Time.frameCount).ToList().ForEach(l =>
            {
                later.Remove(l);
                l.action();
            });
            timed.Where(l => l.time <= Time.time).ToList().ForEach(l =>
            {
                timed.Remove(l);
                l.action();
            });
            StepCoroutines(false);
            Tweens?.Invoke();
            // Trigger messages are sent here, after Update and the coroutines; Unity sends them
            // from its physics step, before Update.
            StepTriggers();
            Behaviours().Where(started.Contains).ToList().ForEach(b => Call(b, "LateUpdate"));
            StepCoroutines(true);
            Input.EndFrame();
            DestroyQueued();
        }

        /// <summary>For the stand-ins: runs the action once t seconds of game time have passed, after Update.</summary>
        internal static void After(float t, Action action)
        {
            timed.Add((Time.time + t, action));
        }

        /// <summary>For the stand-ins: runs the action in the frame that is frames ahead, after Update.</summary>
        internal static void Later(int frames, Action action)
        {
            later.Add((Time.frameCount + frames, action));
        }

        /// <summary>The game's types: those of every assembly that the loaded ones reference, the stand-ins' own left out.</summary>
        internal static IEnumerable<Type> GameTypes()
        {
            Dictionary<string, Assembly> found = new Dictionary<string, Assembly>();
            Queue<Assembly> queue = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            while (queue.Count > 0)
            {
                Assembly assembly = queue.Dequeue();
                if (found.TryAdd(assembly.GetName().Name, assembly))
                {
                    foreach (AssemblyName reference in assembly.GetReferencedAssemblies().Where(r => !found.ContainsKey(r.Name) && !r.Name.StartsWith("System") && !r.Name.StartsWith("Microsoft")))
                    {
                        queue.Enqueue(Assembly.Load(reference));
                    }
                }
            }
            string stubs = typeof(Engine).Assembly.GetName().Name;
            return found.Values.Where(a => a.GetReferencedAssemblies().Any(r => r.Name == stubs)).SelectMany(a => a.GetTypes());
        }

        /// <summary>After the first scene load: the [RuntimeInitializeOnLoadMethod] methods, once.</summary>
        internal static void SceneLoaded()
        {
            if (initializedOnLoad)
            {
                return;
            }
            initializedOnLoad = true;
            // Every marked method runs at this point whatever load type its attribute names, while
            // Unity runs BeforeSceneLoad and earlier ones before the scene loads.
            foreach (MethodInfo method in GameTypes().Concat(typeof(Engine).Assembly.GetTypes())
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(m => m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() != null))
            {
                try
                {
                    method.Invoke(null, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                }
            }
        }

        internal static void HierarchyActivated(GameObject root, bool active)
        {
            foreach (Transform t in root.transform.SelfAndDescendants())
            {
                if (!ActiveBelow(t, root.transform))
                {
                    continue;
                }
                foreach (Component c in t.gameObject.LiveComponents)
                {
                    if (active)
                    {
                        Awaken(c);
                        Enable(c);
                    }
                    else
                    {
                        Disable(c);
                    }
                }
            }
        }

        private static bool ActiveBelow(Transform t, Transform root)
        {
            return t == root || (t.gameObject.activeSelf && ActiveBelow(t.parent, root));
        }

        internal static void Awaken(Component component)
        {
            if (awoken.Add(component))
            {
                Call(component, "Awake");
            }
        }

        internal static void Enable(Component component)
        {
            if (!(component is Behaviour b) || b.enabled)
            {
                Call(component, "OnEnable");
            }
        }

        internal static void Disable(Component component)
        {
            if (!(component is Behaviour b) || b.enabled)
            {
                Call(component, "OnDisable");
            }
            coroutines.ForEach(c => c.done |= c.owner == component && !component.gameObject.activeInHierarchy);
        }

        internal static bool NeedsRectTransform(Type type)
        {
            return typeof(UI.Graphic).IsAssignableFrom(type) || typeof(Canvas).IsAssignableFrom(type);
        }

        /// <summary>The objects a scene load removes: every root not kept by DontDestroyOnLoad.</summary>
        internal static void DestroyScene()
        {
            gameObjects.Where(go => go.transform.parent == null && !go.keptOnLoad).ToList().ForEach(Object.Destroy);
            DestroyQueued();
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return gameObjects.Where(go => !go.destroyed && go.activeInHierarchy)
                .SelectMany(go => go.LiveComponents.OfType<MonoBehaviour>())
                .Where(b => b.enabled && awoken.Contains(b))
                .OrderBy(b => b.GetType().GetCustomAttribute<DefaultExecutionOrder>()?.order ?? 0)
                .ToList();
        }

        /// <summary>Trigger contacts: pairs of colliders, one of them a trigger, that start, keep or stop overlapping.</summary>
        private static void StepTriggers()
        {
            List<Collider> colliders = gameObjects.Where(go => !go.destroyed && go.activeInHierarchy)
                .SelectMany(go => go.LiveComponents.OfType<Collider>()).Where(c => c.enabled).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    // Any two enabled colliders with a trigger between them make a contact here;
                    // Unity also needs a Rigidbody on one of the two.
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].Overlaps(colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            HashSet<(Collider, Collider)> before = contacts;
            contacts = now;
            foreach ((Collider a, Collider b) in now)
            {
                SendTrigger(a, b, before.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
            }
            foreach ((Collider a, Collider b) in before.Where(pair => !now.Contains(pair)))
            {
                SendTrigger(a, b, "OnTriggerExit");
            }
        }

        private static void SendTrigger(Collider a, Collider b, string message)
        {
            foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
            {
                if (!self.destroyed && !other.destroyed)
                {
                    // Only enabled behaviours hear the message, whereas Unity sends trigger
                    // messages to disabled MonoBehaviours as well.
                    self.gameObject.LiveComponents.OfType<MonoBehaviour>().Where(m => m.enabled).ToList().ForEach(m => Call(m, message, other));
                }
            }
        }

        private static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.done && coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutine.Step(endOfFrame);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        private static void DestroyQueued()
        {
            while (destroyQueue.Count > 0)
            {
                Object obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (obj.destroyed)
                {
                    continue;
                }
                if (obj is GameObject go)
                {
                    foreach (Transform t in go.transform.SelfAndDescendants().Reverse())
                    {
                        t.gameObject.LiveComponents.Reverse().ToList().ForEach(c => DestroyComponent(c));
                        t.gameObject.destroyed = true;
                        gameObjects.Remove(t.gameObject);
                    }
                    go.transform.SetParent(null, false);
                }
                else if (obj is Component component)
                {
                    DestroyComponent(component);
                }
                else
                {
                    obj.destroyed = true;
                }
            }
        }

        private static void DestroyComponent(Component component)
        {
            if (component.gameObject.activeInHierarchy)
            {
                Disable(component);
            }
            if (awoken.Contains(component))
            {
                Call(component, "OnDestroy");
            }
            coroutines.ForEach(c => c.done |= c.owner == component);
            component.destroyed = true;
            awoken.Remove(component);
            started.Remove(component);
        }

        /// <summary>Calls a message method as Unity does: by name, public or not, the most derived one; an exception is logged.</summary>
        internal static object Call(Component target, string name, Collider collider = null)
        {
            MethodInfo method = Find(target.GetType(), name, collider == null ? Type.EmptyTypes : new[] { typeof(Collider) });
            if (method == null || target.destroyed)
            {
                return null;
            }
            try
            {
                return method.Invoke(target, collider == null ? null : new object[] { collider });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        private static MethodInfo Find(Type type, string name, Type[] parameters)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
                }
                methods[(type, name)] = method;
            }
            return method;
        }
    }
}
