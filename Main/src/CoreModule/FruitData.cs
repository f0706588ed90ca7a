/*
 * Holds a fruit's enum value, display name and texture map as an asset created from the
 * ScriptableObjects/FruitData menu. The values are set in the editor and read through get-only
 * properties.
 */
using UnityEngine;

namespace Main.CoreModule
{
    [CreateAssetMenu(fileName = "FruitData", menuName = "ScriptableObjects/FruitData", order = 7)]
    public class FruitData : ScriptableObject
    {
        #region Fields
        [SerializeField] private Fruit fruit;
        [SerializeField] private string fruitName;
        [SerializeField] private Texture2D fruitMap;
        #endregion Fields

        #region Properties
        public Fruit Fruit => fruit;
        public string FruitName => fruitName;
        public Texture2D FruitMap => fruitMap;
        #endregion Properties
    }
}
