/*
 * Keeps the player's reward progress in one shared rewardsData record behind static properties.
 * Each getter reads one field of that record. Each setter changes its field and then serializes
 * the whole record with Newtonsoft.Json into the SaveLoad entry keyed "_reward", replacing what
 * was stored there. JsonStorage.Read can rebuild a record from that entry, or fall back to a fresh
 * one. Every property goes through rewardsData, so that field must be non-null before any of them
 * is used, or the access throws.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace Main.CoreModule
{
    public static partial class RewardsInfo
    {
        /// <summary>
        /// Every setter writes the whole record at once, so each change is saved immediately.
        /// </summary>
        public static int RandomItemsPurchasedWithCoinsCount
        {
            get => rewardsData.RandomItemsPurchasedWithCoinsCount;
            // Assigning the same value again still rewrites the record, because the setter does
            // not check for a change.
            set
            {
                rewardsData.RandomItemsPurchasedWithCoinsCount = value;
                JsonStorage.Write(Path, rewardsData);
            }
        }
        
        public static int RandomItemsPurchasedWithRVCount
        {
            get => rewardsData.RandomItemsPurchasedWithRVCount;
            set
            {
                rewardsData.RandomItemsPurchasedWithRVCount = value;
                JsonStorage.Write(Path, rewardsData);
            }
        }

        public static int ProgressionItemsCompletedCount
        {
            get => rewardsData.ProgressionItemsCompletedCount;
            set
            {
                rewardsData.ProgressionItemsCompletedCount = value;
                JsonStorage.Write(Path, rewardsData);
            }
        }

        public static bool AwardedFreeRewardPostProgressionRV
        {
            get => rewardsData.AwardedFreeRewardPostProgressionRV;
            set
            {
                rewardsData.AwardedFreeRewardPostProgressionRV = value;
                JsonStorage.Write(Path, rewardsData);
            }
        }
        
        /// <summary>
        /// A fresh record holds default(DateTime) here until a stamp is assigned.
        /// </summary>
        public static DateTime TimedRewardTimeStamp
        {
            get => rewardsData.TimedRewardTimeStamp;
            set
            {
                rewardsData.TimedRewardTimeStamp = value;
                JsonStorage.Write(Path, rewardsData);
            }
        }

        /// <summary>
        /// Only assigning this property saves the record. Edits made through the value it returns
        /// are not written by this setter.
        /// </summary>
        public static ItemInfo ProgressionReward
        {
            get => rewardsData.ProgressionReward;
            set
            {
                rewardsData.ProgressionReward = value;
                JsonStorage.Write(Path, rewardsData);
            }
        }
        
        public static float ProgressionRewardProgress
        {
            get => rewardsData.ProgressionRewardProgress;
            set
            {
                rewardsData.ProgressionRewardProgress = value;
                JsonStorage.Write(Path, rewardsData);
            }
        }

        /// <summary>
        /// This path is only passed along; the actual storage is the "_reward" SaveLoad key.
        /// </summary>
        private static string Path => $"{FileHandler.GetSaveDirectory()}/{nameof(RewardsInfo)}.json";

        /// <summary>
        /// The data is stored as JSON. Read returns a new T when nothing has been saved.
        /// </summary>
        private static class JsonStorage
        {
            public static void Write<T>(string filePath, T objectToWrite)
            {
                // Each call overwrites the same "_reward" entry, so the last write from any
                // property wins.
                SaveLoad.Save("_reward", JsonConvert.SerializeObject(objectToWrite));
            }

            public static T Read<T>(string filePath) where T : new()
            {
                // ExistsData is checked first, so a first run gets a default T with zero counts
                // and false flags. If the stored JSON lacks a field, Json.NET leaves that field at
                // its default.
                return SaveLoad.ExistsData("_reward")?JsonConvert.DeserializeObject<T>(SaveLoad.Load("_reward")) : new T();
            }
        }
        
        /// <summary>
        /// Json.NET serializes these public fields by default, whatever the attribute says.
        /// </summary>
        [Serializable]
        private class RewardsData
        {
            public int RandomItemsPurchasedWithCoinsCount;
            public int RandomItemsPurchasedWithRVCount;
            public int ProgressionItemsCompletedCount;
            public bool AwardedFreeRewardPostProgressionRV;
            public DateTime TimedRewardTimeStamp;
            public ItemInfo ProgressionReward;
            public float ProgressionRewardProgress;
        }
    }
}
