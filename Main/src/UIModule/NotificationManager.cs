using UnityEngine;

namespace Main.UIModule
{
    /// <summary>
    /// Shows the notifications opt-in; this build has no device to ask, so it is logged.
    /// </summary>
    public class NotificationManager
    {
        public static NotificationManager Instance { get; } = new NotificationManager();

        public void Show()
        {
            Debug.Log("Notifications: opt-in shown");
        }
    }
}
