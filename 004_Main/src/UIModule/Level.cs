using Main.CoreModule;
using TMPro;
using UnityEngine;

namespace Main.UIModule
{
    public class Level : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI textMesh;

        void Awake()
        {
        }

        void OnEnable()
        {
            // Level text is always hidden when this object is enabled.
            textMesh.gameObject.SetActive(false);
        }

        void OnDisable()
        {
        }

        void OnGameStateUpdated(GameState gameState)
        {
        }
    }
}
