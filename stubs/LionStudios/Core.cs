// Stand-in for the LionStudios suite core: at start it finds the SDK plug-ins and modules, applies their settings and initializes them in Priority order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.Json;
using LionStudios.Suite.Ads;
using UnityEngine;

namespace LionStudios.Suite.Core
{
    public interface ILionSettingsInfo
    {
    }

    public interface ILionSettingsProvider
    {
        void ApplySettings(ILionSettingsInfo newSettings);
    }

    public interface ILionModule
    {
        int Priority { get; }

        void OnInitialize(LionCoreContext ctx);
    }

    public interface ILionSdk : ILionModule
    {
        void OnPreInitialize(LionCoreContext ctx);

        void OnPostInitialize(LionCoreContext ctx);
    }

    /// <summary>The start-up data: whether consent rules apply to this user ($GAME_GDPR_APPLIES: true, false or unknown; default true).</summary>
    public class LionCoreContext
    {
        public bool? GdprApplies => Environment.GetEnvironmentVariable("GAME_GDPR_APPLIES") switch
        {
            "false" => false,
            "unknown" => null,
            _ => true,
        };
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SettingsButtonAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class LabelOverrideAttribute : Attribute
    {
        public LabelOverrideAttribute(string label)
        {
        }
    }

    /// <summary>A record kept in a JSON file of its own under Application.persistentDataPath.</summary>
    public abstract class PersistentData<T> where T : PersistentData<T>, new()
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        private static string FilePath => Path.Combine(Application.persistentDataPath, typeof(T).Name + ".json");

        /// <summary>The saved record, or a new one when none was saved.</summary>
        public static T Load()
        {
            return File.Exists(FilePath) ? JsonSerializer.Deserialize<T>(File.ReadAllText(FilePath), options) : new T();
        }

        public void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize((T)this, options));
        }
    }

    public static class LionStudiosSuite
    {
        public enum LionSdkPriority
        {
            MAX = 10,
        }

        /// <summary>Host: the suite's settings asset, one settings object per plug-in (a settings class nested in the plug-in's class).</summary>
        public static readonly List<ILionSettingsInfo> Settings = new List<ILionSettingsInfo>();

        /// <summary>Settings first, then OnPreInitialize, the ad requests, OnInitialize and OnPostInitialize, highest Priority first.</summary>
        [RuntimeInitializeOnLoadMethod]
        private static void Initialize()
        {
            LionCoreContext ctx = new LionCoreContext();
            List<ILionModule> modules = Engine.GameTypes()
                .Where(t => typeof(ILionModule).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface)
                .Select(t => (ILionModule)Activator.CreateInstance(t))
                .OrderByDescending(m => m.Priority).ToList();
            foreach (ILionSettingsProvider provider in modules.OfType<ILionSettingsProvider>())
            {
                ILionSettingsInfo settings = Settings.FirstOrDefault(s => s.GetType().DeclaringType == provider.GetType());
                if (settings != null)
                {
                    provider.ApplySettings(settings);
                }
            }
            modules.OfType<ILionSdk>().ToList().ForEach(sdk => sdk.OnPreInitialize(ctx));
            modules.OfType<ILionAdProvider>().ToList().ForEach(ads => ads.LoadAds(LionAdTypeFlag.Interstitial | LionAdTypeFlag.Rewarded | LionAdTypeFlag.Banner));
            modules.ForEach(module => module.OnInitialize(ctx));
            modules.OfType<ILionSdk>().ToList().ForEach(sdk => sdk.OnPostInitialize(ctx));
        }
    }
}
