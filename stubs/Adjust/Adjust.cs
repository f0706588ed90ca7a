// Stand-in for the Adjust attribution SDK (com.adjust.sdk): each call is logged.
using UnityEngine;

namespace com.adjust.sdk
{
    public enum AdjustEnvironment
    {
        Sandbox,
        Production,
    }

    public class AdjustConfig
    {
        public AdjustConfig(string appToken, AdjustEnvironment environment)
        {
            this.AppToken = appToken;
            this.Environment = environment;
        }

        internal string AppToken { get; }

        internal AdjustEnvironment Environment { get; }
    }

    public class AdjustEvent
    {
        public AdjustEvent(string eventToken)
        {
            this.EventToken = eventToken;
        }

        internal string EventToken { get; }

        internal string Parameters { get; private set; } = "";

        public void addCallbackParameter(string key, string value)
        {
            this.Parameters += $" {key}={value}";
        }
    }

    public static class Adjust
    {
        /// <summary>
        /// Only logs here, whereas the Adjust SDK starts its tracking session. Likewise, trackEvent
        /// below only logs instead of sending the event.
        /// </summary>
        public static void start(AdjustConfig config)
        {
            Debug.Log($"Adjust: started with app token {config.AppToken} ({config.Environment})");
        }

        public static void trackEvent(AdjustEvent adjustEvent)
        {
            Debug.Log("Adjust: event " + adjustEvent.EventToken + adjustEvent.Parameters);
        }
    }
}
