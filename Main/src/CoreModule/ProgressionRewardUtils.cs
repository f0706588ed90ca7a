/*
 * Picks and checks progression rewards against RewardsInfo.ProgressionReward. GetRandomReward
 * draws uniformly from the skin database's unowned items of the reward's visual type, stamps the
 * reward's tier and sets a sub-type for toppings and sauces. IsRewardAvailable gates the reward on
 * progression level and on ownership of the reward's Id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Main.CoreModule
{
    public static class ProgressionRewardUtils
    {
        public static ItemInfo GetRandomReward()
        {
            var rewards = GetPotentialRewards();
            // At least one unowned item of the reward's type must exist. With none,
            // Random.Range(0, 0) gives 0 and rewards[0] is out of range.
            var reward = rewards[Random.Range(0, rewards.Count)];
            reward.Tier = RewardsInfo.ProgressionReward.Tier;
            switch (reward.VisualType)
            {
                case ItemInfo.VISUAL_TYPE.TOPPING:
                    reward.SubVisualType = RewardsInfo.ProgressionReward.ToppingGlazing == null ? RewardsInfo.ProgressionReward.ToppingType : RewardsInfo.ProgressionReward.ToppingType.ToString();
                    break;
                case ItemInfo.VISUAL_TYPE.SAUCE:
                    reward.SubVisualType = RewardsInfo.ProgressionReward.ToppingGlazing.ToString();
                    break;
                case ItemInfo.VISUAL_TYPE.ORNAMENTS:
                    break;
                default:
                    // Any visual type other than topping, sauce or ornaments throws.
                    throw new ArgumentOutOfRangeException();
            }

            return reward;
        }

        public static bool IsRewardAvailable()
        {
            // Levels up to 2 never offer the reward. From level 3 on, it is offered until its Id
            // is owned.
            if (GameDataUtils.ProgressionLevel <= 2)
                return false;

            return !GameDataUtils.SkinsDatabase.isOwned(RewardsInfo.ProgressionReward.Id);
        }

        public static bool IsRewardValid(ItemInfo itemInfo)
        {
            // Toppings are matched on topping type and sauces on glazing, and any other visual
            // type is invalid.
            switch (itemInfo.VisualType)
            {
                case ItemInfo.VISUAL_TYPE.TOPPING:
                    return itemInfo.vfx.ToppingType == RewardsInfo.ProgressionReward.ToppingType.ToString() || itemInfo.vfx.SauceGlazing == RewardsInfo.ProgressionReward.ToppingType.ToString();
                case ItemInfo.VISUAL_TYPE.SAUCE:
                    return itemInfo.vfx.SauceType == RewardsInfo.ProgressionReward.ToppingGlazing.ToString();
            }

            return false;
        }

        private static List<ItemInfo> GetPotentialRewards()
        {
            // Owned items of the reward's own visual type are left out.
            var ownedItems = GameDataUtils.GetPurchasedItemType(RewardsInfo.ProgressionReward.VisualType);
            var rewards = new List<ItemInfo>();
            
            foreach (var data in GameDataUtils.SkinsDatabase.skinData)
            {
                var itemInfo = data.itemInfo;
                if (itemInfo.VisualType == RewardsInfo.ProgressionReward.VisualType && !ownedItems.ContainsKey(itemInfo))
                    rewards.Add(itemInfo);
            }

            return rewards;
        }
    }
}
