/*
 * Checks the consent dialog in-process. The test records the order of BribeNor's static events,
 * opens the dialog through OpenGDPRSettings, and clicks its Analytics and Accept buttons. It then
 * checks the kept choice, and that settings passed to ApplySettings reach both GetSettings and the
 * GDPRSettings asset.
 */
using System.Collections.Generic;
using Host;
using LionStudios.Suite.GDPR;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class ConsentTests
    {
        [Fact]
        public void ChoicesAreReportedAndKeptAndTheSettingsButtonReopensTheDialogWithNewLinks()
        {
            Scenes.Register();
            SceneManager.LoadScene("Game");
            Program.Play(new[] { "frames 1" });
            List<string> events = new List<string>();
            BribeNor.OnOpen += () => events.Add("open");
            BribeNor.OnAnalyticsConsentUpdated += () => events.Add("analytics");
            BribeNor.OnCompleted += () => events.Add("completed");
            BribeNor.OnClosed += () => events.Add("closed");

            // Consent applies (the start-up data's default), so the dialog may show; the settings button opens it.
            Assert.True(BribeNor.CanShowGdpr);
            new BribeNor().OpenGDPRSettings();
            Assert.True(BribeNor.Active);
            Program.Play(new[] { "click GDPR(Clone)/Vertical/Analytics", "click GDPR(Clone)/Vertical/Accept", "frames 1" });
            // The analytics update is reported before the dialog closes, and completion is
            // reported last.
            Assert.Equal(new[] { "open", "analytics", "closed", "completed" }, events);
            Assert.True(BribeNor.Completed && BribeNor.AnalyticsConsentGranted && !BribeNor.Active);
            // The choice is also read back through GDPRPersistentData.Load, not just from the
            // static flags.
            Assert.True(BribeNor.GDPRPersistentData.Load().analytics);

            // New suite settings reach the dialog's asset; reopened, the dialog lists the new link once.
            BribeNor.BribeNorSettings settings = new BribeNor.BribeNorSettings
            {
                appName = "Renamed",
                _privacyLinks = new[] { new BribeNor.privacyLinksClass { privacyLink = "https://privacy.example/terms" } },
            };
            new BribeNor().ApplySettings(settings);
            Assert.Same(settings, new BribeNor().GetSettings());
            Assert.Equal("Renamed", GDPRSettings.Get().appName);
            new BribeNor().OpenGDPRSettings();
            Program.Play(new[] { "frames 1" });
            string screen = Program.Dump();
            // The dialog's existing privacy-policy link is still listed after the new settings are
            // applied.
            Assert.Contains("Links/PrivacyLink/Text text=\"https://privacy.example/privacy-policy\"", screen);
            // Splitting on the new link's text gives 2 parts only if that text appears exactly
            // once in the dump.
            Assert.Equal(2, screen.Split("https://privacy.example/terms").Length);
            // Hide closes the reopened dialog before the test ends.
            BribeNor.Hide();
        }
    }
}
