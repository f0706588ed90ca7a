/*
 * Ties a TextureBomb enum value to a spawner color and a texture, and provides a static Get that
 * finds the asset for a given value.
 */
using System.Linq;
using UnityEngine;

namespace Main.CoreModule
{
    [CreateAssetMenu(fileName = "TextureBombData", menuName = "ScriptableObjects/TextureBombData", order = 7)]
    public class TextureBombData : ScriptableObject
    {
        #region Fields
        [SerializeField] private TextureBomb textureBomb;
        [SerializeField] private Color spawnerColor;
        [SerializeField] private Texture2D texture;
        #endregion Fields

        #region Properties
        public TextureBomb TextureBomb => textureBomb;
        public Color SpawnerColor => spawnerColor;
        public Texture2D Texture => texture;
        #endregion Properties

        /// <summary>
        /// The bombs' assets are under Resources/TextureBombs.
        /// </summary>
        public static TextureBombData Get(TextureBomb textureBomb)
        {
            // Loads every asset in Resources/TextureBombs on each call and returns the first whose
            // value matches. First throws InvalidOperationException when none matches, and if
            // values repeat, the earliest asset loaded wins.
            return Resources.LoadAll<TextureBombData>("TextureBombs").First(data => data.textureBomb == textureBomb);
        }
    }
}
