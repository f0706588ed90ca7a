// Stand-in for Unity's PlayerPrefs (kept in one file under persistentDataPath) and JsonUtility (fields Unity serializes: public or [SerializeField]).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static JObject values;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        private static JObject Values => values ??= File.Exists(FilePath) ? JObject.Parse(File.ReadAllText(FilePath)) : new JObject();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out JToken value) ? value.Value<int>() : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out JToken value) ? value.Value<string>() : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.RemoveAll();
        }

        /// <summary>Writes the values to the file.</summary>
        public static void Save()
        {
            // Values reach the file only through this call; unlike Unity, quitting the player does
            // not write them.
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, Values.ToString());
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new UnityFields() };

        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj, settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, settings);
        }

        /// <summary>Only fields, as Unity's serializer: public ones and [SerializeField] ones, not the engine's own.</summary>
        private class UnityFields : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<MemberInfo> fields = new List<MemberInfo>();
                for (Type t = objectType; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                {
                    // Newtonsoft still writes fields of types that Unity's serializer skips, such
                    // as dictionaries.
                    fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => (f.IsPublic && !f.IsNotSerialized) || f.GetCustomAttribute<SerializeField>() != null));
                }
                if (objectType.Assembly == typeof(Object).Assembly)
                {
                    fields.AddRange(objectType.GetFields(BindingFlags.Instance | BindingFlags.Public));
                }
                return fields;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                // Readonly fields are written and overwritten here, though Unity's serializer
                // leaves readonly fields out.
                property.Readable = true;
                property.Writable = true;
                return property;
            }
        }
    }
}
