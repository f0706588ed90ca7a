/*
 * Checks the settings panel, the sound toggle, the bonus-game exit and the paid no-ads path of the
 * Game scene. The first test runs the game in a host process with scripted input and cuts its
 * output into screens at each "--- screen ---" marker. The other tests load the scene in-process
 * through StartLogged, which points Console.Out at a StringWriter so engine log lines can be
 * searched. They put the old writer back in finally, and any persisted preference they changed is
 * reset there too.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Host;
using LionStudios.Suite.Ads;
using LionStudios.Suite.GDPR;
using Main.CoreModule;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsOpenWithSoundOpenLinksRestoreEachTimeAndTheStoreRefusesToSellNoAds()
        {
            // Splitting on the marker gives one string per screen, so each assertion is tied to
            // the point of the script where it must hold.
            string[] screens = HostProcess.Run(HostProcess.SaveData(), "Game", HostProcess.Input("settings.txt")).Split("--- screen ---");
            Assert.Contains("Log: Audio: SwipeOpen\nLog: Haptic: SoftImpact", screens[0]);
            Assert.Contains("Canvas/Settings/Content/RestorePurchases", screens[1]);
            Assert.DoesNotContain("Canvas/Settings/Content/Privacy", screens[1]);
            Assert.Contains("Log: Application.OpenURL: https://facebook.example/studio/\nLog: Purchasing: restore, 0 found", screens[1]);
            Assert.Contains("Canvas/RestoringPurchases/Text text=\"Restoring purchases\"", screens[2]);
            Assert.Contains("Log: Purchasing: buy no_ads\nLog: Purchasing: no_ads not paid", screens[2]);
            // The toast shows on the second restore too; the button is still there, nothing bought.
            Assert.Contains("Canvas/RestoringPurchases/Text text=\"Restoring purchases\"", screens[3]);
            Assert.Contains("Canvas/RemoveAds/Content image", screens[3]);
        }

        /// <summary>The Game scene, its log written to log; the output it replaced comes back.</summary>
        private static TextWriter StartLogged(StringWriter log)
        {
            // The caller must pass the returned writer back to Console.SetOut, or every later test
            // keeps logging into this StringWriter.
            TextWriter output = Console.Out;
            Console.SetOut(log);
            Scenes.Register();
            SceneManager.LoadScene("Game");
            Program.Play(new[] { "frames 5" });
            return output;
        }

        [Fact]
        public void SoundTurnedOffIsMutedAndKeptAndTheBonusGameExitsToTheLevel()
        {
            StringWriter log = new StringWriter();
            TextWriter output = StartLogged(log);
            try
            {
                // ToggleAudio flips a persisted flag, so it is called twice: once to mute, and
                // once to restore the stored 1 and full listener volume for later tests.
                Main.AudioModule.AudioController.ToggleAudio();
                Main.AudioModule.AudioPlayer.Instance.PlayClip(Main.AudioModule.AudioManager.Instance.GetSFX(SFXType.Money));
                Assert.Contains("Audio: Money (muted)", log.ToString());
                Assert.Equal(0, PlayerPrefs.GetInt("AudioEnabled", 1));
                Main.AudioModule.AudioController.ToggleAudio();
                Assert.Equal(1f, AudioListener.volume);

                // The bonus game is switched on directly instead of being reached through play, so
                // only its Exit path is exercised.
                SceneObjects.Find("Canvas/BonusGame").SetActive(true);
                Program.Play(new[] { "click Canvas/BonusGame/Exit", "frames 40" });
                Assert.False(SceneObjects.Find("Canvas/BonusGame").activeSelf);
                Assert.Equal(GameState.LevelIntro, GameController.Instance.State);
            }
            finally
            {
                Console.SetOut(output);
            }
        }

        [Fact]
        public void NoAdsPaidStopsInterstitialsAndTheBannerAndTheButtonStaysHidden()
        {
            StringWriter log = new StringWriter();
            TextWriter output = StartLogged(log);
            try
            {
                // The product is marked as paid before the click, so the click completes the
                // purchase instead of failing as it does in the host-run test.
                UnityPurchasing.SetPaid("no_ads");
                Program.Play(new[] { "click Canvas/RemoveAds/Content", "frames 1" });
                Assert.False(SceneObjects.Find("Canvas/RemoveAds/Content").activeSelf);
                Assert.Contains("MaxSdk: banner HERE_GOES_YOUR_ANDROID_BANNER_AD_UNIT_ID hidden", log.ToString());
                MAXHandler.Instance.ShowAd(LionAdType.Interstitial, "test");
                Assert.DoesNotContain("MaxSdk: show HERE_GOES_YOUR_ANDROID_MAX_INTERSTITIAL_AD_UNIT_ID", log.ToString());
                // A later state change keeps it hidden.
                GameController.Instance.SetState(GameState.LevelIntro);
                Assert.False(SceneObjects.Find("Canvas/RemoveAds/Content").activeSelf);
                // The player asking to see the privacy choices gets the consent dialog.
                Main.UIModule.Settings.Instance.ShowGDPR();
                Assert.True(BribeNor.Active);
                // BribeNor is hidden again so that its Active flag does not carry into other
                // tests.
                BribeNor.Hide();
            }
            finally
            {
                Console.SetOut(output);
                // The purchase is kept in PlayerPrefs under NoAds, so it is cleared here;
                // otherwise every later test would run without ads.
                PlayerPrefs.SetInt("NoAds", 0);
            }
        }
    }
}
