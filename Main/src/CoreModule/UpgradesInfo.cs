/*
 * Stores upgrade levels, the offline-earnings timestamp and the offline-earnings flag in one JSON
 * file under the app's persistent data path. Each static property reads the whole file on get.
 * Each set reads the file, changes one field and writes the whole object back. Nothing is cached
 * in memory, so values survive restarts. A missing file reads as a fresh object with zero levels,
 * a default timestamp and the flag off.
 */
using System;
using System.IO;
using UnityEngine;

namespace Main.CoreModule {
    public class UpgradesInfo : MonoBehaviour {
        
        private static class JsonStorage {
            /// <summary>
            /// IncludeFields is needed because System.Text.Json skips public fields by default, and
            /// UpgradesData holds only fields.
            /// </summary>
            private static readonly System.Text.Json.JsonSerializerOptions Options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };

            public static void Write<T>(string filePath, T objectToWrite) {
                // CreateDirectory makes any missing folders and does nothing if they already
                // exist, so the first write does not fail for lack of the folder.
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(filePath));
                File.WriteAllText(filePath, System.Text.Json.JsonSerializer.Serialize(objectToWrite, Options));
            }
            
            public static T Read<T>(string filePath) where T : new() {
                // Only a missing file falls back to new T(). An existing file with malformed or
                // empty text makes Deserialize throw.
                return File.Exists(filePath) ? System.Text.Json.JsonSerializer.Deserialize<T>(File.ReadAllText(filePath), Options) : new T();
            }
        }
        
        [Serializable]
        private class UpgradesData {
            public int Shield;
            public int OfflineEarnings;
            public int PopsicleValue;
            public DateTime OfflineEarningsTimeStamp;
            public bool OfflineEarningsEnabled;
        }
    
        private static string Path => System.IO.Path.Combine(Application.persistentDataPath, "upgrades.json");

        public static int Shield {
            get {
                var upgradeData = JsonStorage.Read<UpgradesData>(Path);
                return upgradeData.Shield;
            }
            set {
                // Read-modify-write keeps the other fields intact. Setting several properties in a
                // row costs a full read and write of the file each time.
                var upgradeData = JsonStorage.Read<UpgradesData>(Path);
                upgradeData.Shield = value;
                JsonStorage.Write(Path, upgradeData);
            }
        }

        public static int OfflineEarnings {
            get {
                var upgradeData = JsonStorage.Read<UpgradesData>(Path);
                return upgradeData.OfflineEarnings;
            }
            set {
                var upgradeData = JsonStorage.Read<UpgradesData>(Path);
                upgradeData.OfflineEarnings = value;
                JsonStorage.Write(Path, upgradeData);
            }
        }

        public static int PopsicleValue {
            get {
                var upgradeData = JsonStorage.Read<UpgradesData>(Path);
                return upgradeData.PopsicleValue;
            }
            set {
                var upgradeData = JsonStorage.Read<UpgradesData>(Path);
                upgradeData.PopsicleValue = value;
                JsonStorage.Write(Path, upgradeData);
            }
        }

        public static DateTime OfflineEarningsTimeStamp {
            get {
                var upgradeData = JsonStorage.Read<UpgradesData>(Path);
                return upgradeData.OfflineEarningsTimeStamp;
            }
            set {
                var upgradeData = JsonStorage.Read<UpgradesData>(Path);
                upgradeData.OfflineEarningsTimeStamp = value;
                JsonStorage.Write(Path, upgradeData);
            }
        }

        public static bool OfflineEarningsEnabled {
            get {
                var upgradeData = JsonStorage.Read<UpgradesData>(Path);
                return upgradeData.OfflineEarningsEnabled;
            }
            set {
                var upgradeData = JsonStorage.Read<UpgradesData>(Path);
                upgradeData.OfflineEarningsEnabled = value;
                JsonStorage.Write(Path, upgradeData);
            }
        }
    }
}
