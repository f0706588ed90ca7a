using System;

namespace Main.CoreModule
{
    /// <summary>
    /// What a popsicle is made of; for now, its stick.
    /// </summary>
    [Serializable]
    public class PopsicleOrder
    {
        public StickOrder Stick;

        public PopsicleOrder(int stickIndex)
        {
            Stick = new StickOrder { Index = stickIndex };
        }

        public PopsicleOrder Copy()
        {
            return new PopsicleOrder(Stick.Index);
        }

        [Serializable]
        public class StickOrder
        {
            public int Index;
        }
    }
}
