/*
 * Fills one upgrade row from its state, level and value text. It shows the content for coins,
 * rewarded video or maxed, prints the cost, and picks the button sprite, clickability and shine
 * from the state and the player's coins.
 */
using Main.CoreModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Main.UIModule
{
	public class Upgrade : MonoBehaviour
	{
		public void Setup(UpgradeState state, int level, string value)
		{
			// The level is zero-based here, so level 0 reads "LVL 1".
			this.levelTextMesh.text = "LVL " + (level + 1);
			this.valueTextMesh.text = value;
			this.coinsSpecificContent.SetActive(state == UpgradeState.Coins);
			this.rvSpecificContent.SetActive(state == UpgradeState.RewardedVideo);
			this.maxedSpecificContent.SetActive(state == UpgradeState.Maxed);
			// The cost text is filled in for every state, maxed included.
			this.upgradeCostTextMesh.text = this.GetFormattedCost(UpgradesUtils.GetUpgradeCost(level));
			// Short of coins, the coin button greys out; a maxed upgrade cannot be bought.
			bool affordable = state != UpgradeState.Coins || ItemManager.Instance.GetMoney() >= UpgradesUtils.GetUpgradeCost(level);
			// Maxed is checked first, and grey can only come from the Coins state, because
			// affordable is true for the other states. For example, 50 coins against a cost of 100
			// gives the grey sprite and no shine, yet the button stays interactable.
			this.buttonImage.sprite = state == UpgradeState.Maxed ? this.maxSprite : !affordable ? this.greySprite : state == UpgradeState.RewardedVideo ? this.rvSprite : this.coinsSprite;
			this.button.interactable = state != UpgradeState.Maxed;
			this.shineAnimator.enabled = affordable && state != UpgradeState.Maxed;
		}

		private string GetFormattedCost(int cost)
		{
		    return CoinUnitDefinitions.GetLargeCoinDisplayString(cost);
		}

		[SerializeField]
		private Sprite coinsSprite;

		[SerializeField]
		private Sprite rvSprite;

		[SerializeField]
		private Sprite maxSprite;

		[SerializeField]
		private Sprite greySprite;

		[SerializeField]
		private Image buttonImage;

		[SerializeField]
		private Button button;

		[SerializeField]
		private ImageShineAnimator shineAnimator;

		[SerializeField]
		private TextMeshProUGUI levelTextMesh;

		[SerializeField]
		private TextMeshProUGUI valueTextMesh;

		[SerializeField]
		private TextMeshProUGUI upgradeCostTextMesh;

		[SerializeField]
		private RectTransform coinRectTransform;

		[SerializeField]
		private GameObject coinsSpecificContent;

		[SerializeField]
		private GameObject rvSpecificContent;

		[SerializeField]
		private GameObject maxedSpecificContent;
	}
}
