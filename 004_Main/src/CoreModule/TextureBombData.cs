using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Maps a TextureBomb value to its spawner color and texture.
    /// </summary>
    [CreateAssetMenu(fileName = "TextureBombData", menuName = "ScriptableObjects/TextureBombData", order = 7)]
    public class TextureBombData : ScriptableObject
    {
        #region Fields
        [SerializeField] private TextureBomb textureBomb;
        /// <summary>
        /// The spawner color is a Color, so it includes alpha.
        /// </summary>
        [SerializeField] private Color spawnerColor;
        [SerializeField] private Texture2D texture;
        #endregion Fields

        #region Properties
        public TextureBomb TextureBomb => default;
        public Color SpawnerColor => default;
        public Texture2D Texture => default;
        #endregion Properties
    }
}
