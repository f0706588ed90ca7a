using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartAsksConsentAndStartsTheSdksAndASecondStartKeepsTheChoice()
        {
            Dictionary<string, string> environment = new Dictionary<string, string> { ["GAME_DATA_DIR"] = Path.GetTempPath() + Guid.NewGuid() };
            string first = HostProcess.Run(environment, "Game", HostProcess.Input("consent-accept.txt"));
            string[] screens = first.Split("--- screen ---");

            // The SDKs start with no error (settings applied before initialization), MAX reports itself
            // initialized, the first ads load at once and the banner shows; attribution starts.
            Assert.DoesNotContain("Error", first);
            Assert.Contains("Log: MAX - OnSdkInitializedEvent", screens[0]);
            Assert.Contains("Log: MAXHandler: interstitial ad loaded successfully", first);
            Assert.Contains("Log: MAXHandler: rewarded ad loaded successfully", first);
            Assert.Contains("Log: MaxSdk: banner HERE_GOES_YOUR_ANDROID_BANNER_AD_UNIT_ID shown", screens[0]);
            Assert.Contains("Log: Adjust: started with app token YOUR_ANDROID_APP_TOKEN", screens[0]);

            // The dialog is up with both consents off; ads are turned on, analytics left off, then accepted.
            Assert.Contains("GDPR(Clone)/Vertical/Ads/Off", screens[1]);
            Assert.Contains("GDPR(Clone)/Vertical/Accept/Label text=\"ACCEPT\"", screens[1]);
            Assert.Contains("Log: BribeNor: ad consent True", screens[1]);
            Assert.Contains("Log: BribeNor: consent completed (ads True, analytics False)", screens[1]);
            Assert.DoesNotContain("GDPR(Clone)", screens[2]);

            string second = HostProcess.Run(environment, "Game", HostProcess.Input("consent-restart.txt"));
            Assert.DoesNotContain("GDPR(Clone)", second);
        }
    }
}
