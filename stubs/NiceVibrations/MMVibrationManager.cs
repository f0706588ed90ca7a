// Stand-in for the NiceVibrations haptics plug-in (MoreMountains.NiceVibrations): a haptic would reach the device, so it is logged.
using UnityEngine;

namespace MoreMountains.NiceVibrations
{
    public enum HapticTypes
    {
        MediumImpact,
        Success,
        SoftImpact,
        LightImpact,
    }

    public static class MMVibrationManager
    {
        public static void Haptic(HapticTypes type)
        {
            Debug.Log("Haptic: " + type);
        }
    }
}
