using System.Collections.Generic;

namespace Main.CoreModule
{
    /// <summary>
    /// How many scoops of frozen yogurt each container of the stack takes, by the container's place.
    /// </summary>
    public static class ContainerLimits
    {
        public static List<int> IceCreamLimitsForContainers { get; } = new List<int> { 3, 3, 3, 3, 3 };
    }
}
