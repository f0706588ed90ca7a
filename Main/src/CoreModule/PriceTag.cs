using TMPro;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Price label: the worth of the player's stack.
    /// </summary>
    public class PriceTag : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI textMesh;
        
        /// <summary>
        /// Shows what the player's stack is worth.
        /// </summary>
        private void LateUpdate()
        {
            textMesh.text = GetFormattedMoneyString(Player.Instance.StackValue);
        }

        private string GetFormattedMoneyString(float money)
        {
            // The money value is truncated toward zero and not rounded.
            return CoinUnitDefinitions.GetLargeCoinDisplayString((int) money);
        }
    }
}
