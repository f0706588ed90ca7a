/*
 * Pairs an item type with an integer value in a Unity-serializable class, and adds a comparison
 * that matches two items by both fields rather than by reference.
 */
namespace Main.CoreModule
{
    [System.Serializable]
    public partial class ItemInfo
    {
        public ItemType ItemType;
        public int Value;

        public ItemInfo(ItemType itemType, int value)
        {
            ItemType = itemType;
            Value = value;
        }
    }

    public static class ItemInfoExtensions
    {
        public static bool IsEqualTo(this ItemInfo a, ItemInfo b)
        {
            return a.ItemType == b.ItemType && a.Value == b.Value;
        }
    }
}
