using System;
using System.IO;
using UnityEngine;

namespace Main.CoreModule {
    public class UpgradesInfo : MonoBehaviour {
        
        /// <summary>
        /// Writes and reads the saved data file; Read requires a parameterless constructor so it
        /// can produce a fresh object.
        /// </summary>
        private static class BinarySerializer {
            public static void Write<T>(string filePath, T objectToWrite) {
            }
            
            public static T Read<T>(string filePath) where T : new() {
                return default;
            }
        }
        
        /// <summary>
        /// Every saved upgrade level and the offline earnings state share this one record, so a
        /// change to any field rewrites all of them.
        /// </summary>
        [Serializable]
        private class UpgradesData {
            public int Shield;
            public int OfflineEarnings;
            public int PopsicleValue;
            /// <summary>
            /// Offline earnings are measured against this timestamp, so it must be stored whenever
            /// earnings are collected.
            /// </summary>
            public DateTime OfflineEarningsTimeStamp;
            public bool OfflineEarningsEnabled;
        }
    
        private static string Path => null;

        /// <summary>
        /// Each static property is a read or write of the saved record rather than a field held in
        /// memory.
        /// </summary>
        public static int Shield {
            get {
                var upgradeData = default(int);
                return upgradeData;
            }
            set {
            }
        }

        public static int OfflineEarnings {
            get {
                var upgradeData = default(int);
                return upgradeData;
            }
            set {
            }
        }

        public static int PopsicleValue {
            get {
                var upgradeData = default(int);
                return upgradeData;
            }
            set {
            }
        }

        public static DateTime OfflineEarningsTimeStamp {
            get {
                var upgradeData = default(DateTime);
                return upgradeData;
            }
            set {
            }
        }

        public static bool OfflineEarningsEnabled {
            get {
                var upgradeData = default(bool);
                return upgradeData;
            }
            set {
            }
        }
    }
}
