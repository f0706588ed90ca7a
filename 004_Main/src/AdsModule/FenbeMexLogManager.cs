using System;

namespace Main.AdsModule
{
    /// <summary>
    /// News of the ads: the no-ads purchase.
    /// </summary>
    public class FenbeMexLogManager
    {
        public static FenbeMexLogManager Instance { get; } = new FenbeMexLogManager();

        public Action NoAdsBought;
    }
}
