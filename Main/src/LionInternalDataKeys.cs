/// <summary>
/// The keys of the game's events on the suite's event bus.
/// </summary>
public static class LionInternalDataKeys
{
    /// <summary>
    /// AdjustEventHandler writes its event tokens as literals rather than using these constants, so
    /// editing a value here does not change what Adjust receives. This one matches
    /// OnCustomizationMenuPopsicleSelected's token.
    /// </summary>
    public const string CUSTOMIZATION_MENU_POPSICLE_SELECTED = "customization_menu_popsicle_selected";
    public const string CUSTOMIZATION_MENU_HAND_SELECTED = "customization_menu_hand_selected";
    public const string SHOP_OPEN_EVENT = "shop_open";
    /// <summary>
    /// Same text as the token of AdjustEventHandler.OnGoldLevelTVClicked.
    /// </summary>
    public const string GOLD_LEVEL_TV_CLICKED = "gold_level_tv_clicked";
    public const string COIN_MULT_CLICKED = "coin_mult_clicked";
    public const string COINS_MULTIPLIER_SKIPPED = "coins_multiplier_skipped";
    /// <summary>
    /// PB_CLAIMED and PB_SKIPPED carry the same text as the progression_booster events
    /// AdjustEventHandler sends.
    /// </summary>
    public const string PB_CLAIMED = "progression_booster_claimed";
    public const string PB_SKIPPED = "progression_booster_skipped";
    public const string IAP_ADSREMOVED_NEW_PURCHASE = "iap_adsremoved_new_purchase";
    /// <summary>
    /// The three store keys match AdjustEventHandler's store event tokens letter for letter.
    /// </summary>
    public const string STORE_RANDOM_ITEM_UNLOCKED_WITH_RV = "store_random_item_unlocked_with_rv";
    public const string STORE_RANDOM_ITEM_UNLOCKED_WITH_COINS = "store_random_item_unlocked_with_coins";
    public const string STORE_SPECIFIC_ITEM_UNLOCKED_WITH_RV = "store_specific_item_unlocked_with_rv";
    public const string EOLREWARD_UNLOCKED = "eol_reward_unlocked";
    public const string RV_MAGNET_CLAIMED = "rv_magnet_claimed";
    public const string REVIVE_CLAIMED = "revive_claimed";
    public const string REVIVE_SKIPPED = "revive_skipped";
    public const string RETRY = "retry";
    public const string BANNER_REWARD_CLAIMED = "banner_reward_claimed";
    public const string BANNER_REWARD_SKIPPED = "banner_reward_skipped";
    public const string NEW_UPGRADE_PURCHASED = "new_upgrade_purchased";
    /// <summary>
    /// The four RV_LABELED keys include "labeled", which the rv_show, rv_show_failed, rv_ended and
    /// rv_clicked tokens in AdjustEventHandler do not.
    /// </summary>
    public const string RV_LABELED_SHOW = "rv_labeled_show";
    public const string RV_LABELED_SHOW_FAILED = "rv_labeled_show_failed";
    public const string RV_LABELED_ENDED = "rv_labeled_ended";
    public const string RV_LABELED_CLICKED = "rv_labeled_clicked";
}
