/*
 * Gives ItemInfo an award callback, a lock flag, and equality and hashing by value.
 */
using System;

namespace Main.CoreModule
{
    public partial class ItemInfo
    {
        public Action OnAwardedItem;
        public bool isLocked;

        public override bool Equals(object obj)
        {
            return obj is ItemInfo other && this.IsEqualTo(other);
        }

        public override int GetHashCode()
        {
            // Popsicle is 0, so its hash is just Value. Hand with Value 5 gives 397 ^ 5 = 392.
            return ((int)ItemType * 397) ^ Value;
        }
    }
}
