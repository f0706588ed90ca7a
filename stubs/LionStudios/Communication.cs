// Stand-in for the LionStudios suite's event bus (LionStudios.Suite.Communication): handlers registered for a type, and for a
// key, get what is published for them; this part does its work for real.
using System;
using System.Collections.Generic;

namespace LionStudios.Suite.Communication
{
    public struct LionVoidActionData
    {
    }

    public static class LionEventBus<T>
    {
        private static readonly List<Action<T>> handlers = new List<Action<T>>();
        private static readonly Dictionary<string, List<Action<T>>> keyed = new Dictionary<string, List<Action<T>>>();

        public static void Register(Action<T> handler)
        {
            handlers.Add(handler);
        }

        public static void Register(string key, Action<T> handler)
        {
            if (!keyed.TryGetValue(key, out List<Action<T>> list))
            {
                keyed[key] = list = new List<Action<T>>();
            }
            list.Add(handler);
        }

        public static void Publish(T data)
        {
            foreach (Action<T> handler in handlers.ToArray())
            {
                handler(data);
            }
        }

        public static void Publish(string key, T data)
        {
            if (keyed.TryGetValue(key, out List<Action<T>> list))
            {
                foreach (Action<T> handler in list.ToArray())
                {
                    handler(data);
                }
            }
        }
    }
}
