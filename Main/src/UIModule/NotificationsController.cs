using UnityEngine;

namespace Main.UIModule
{
    /// <summary>
    /// Asks for the device's notifications permission; this build has no device to ask, so the
    /// request is logged.
    /// </summary>
    public class NotificationsController
    {
        public static NotificationsController Instance { get; } = new NotificationsController();

        public void DisplayNotificationsRoutineIfReady()
        {
            Debug.Log("Notifications: permission prompt");
        }
    }
}
