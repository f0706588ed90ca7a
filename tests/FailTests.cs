using System.Collections.Generic;
using System.IO;
using Path = System.IO.Path;
using System.Linq;
using Host;
using Main.CoreModule;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class FailTests
    {
        /// <summary>The third level, whose spikes take the stack, played on an input file: the output, cut at each screen.</summary>
        private static string[] Lose(string input)
        {
            string output = HostProcess.Run(HostProcess.SaveData(("PlayerPrefs.json", "{\"CurrentLevelID\": 2}")), "Game", HostProcess.Input(input));
            Assert.DoesNotContain("Error", output);
            return output.Split("--- screen ---");
        }

        [Fact]
        public void ReviveWatchesARewardedAdAndTheLevelIsRetried()
        {
            string[] screens = Lose("lose-revive.txt");
            Assert.Contains("Game state: Lose\nGame state: Retryable", screens[0]);
            Assert.Contains("Canvas/Fail/Content/Revive/ReviveButton", screens[1]);
            Assert.Contains("Canvas/Fail/Content/PassButton", screens[1]);
            // The reward and the ad's close both come before the claim.
            Assert.Contains("Log: MaxSdk: show HERE_GOES_YOUR_ANDROID_MAX_REWARDED_AD_UNIT_ID\nLog: MAXHandler: rewarded ad displayed\nFail: revive claimed\nLog: Adjust: event retry_claimed\nFail: retry", screens[1]);
            // The level loads again and its run starts at once; nothing reaches the dying scene.
            Assert.EndsWith("Level unpacked: Normal\nGame state: LevelIntro\nLog: MaxSdk: event level_intro\nGame state: Gameplay\nPlayer state: Moving at (0.00, 0.00, 0.00)", screens[1].TrimEnd());
            Assert.DoesNotContain("state", screens[1].Split("Fail: retry")[1].Split("Level unpacked")[0]);
            Assert.DoesNotContain("Canvas/Fail", screens[2]);
        }

        [Fact]
        public void PassShowsAnInterstitialAndTheLevelIsRetried()
        {
            string output = Lose("lose-pass.txt")[0];
            Assert.Contains("Log: MaxSdk: show HERE_GOES_YOUR_ANDROID_MAX_INTERSTITIAL_AD_UNIT_ID", output.Split("Fail: revive skipped")[1]);
            Assert.Contains("Log: MAXHandler: interstitial ad displayed\nFail: retry", output);
            Assert.Contains("interstitial ad closed (placement 'EndOfLevelDefeat', level )", output);
            Assert.Contains("Game state: LevelIntro\nLog: MaxSdk: event level_intro\nGame state: Gameplay", output.Split("Fail: retry")[1]);
            Assert.Contains("Log: Adjust: event retry_skipped", output);
            Assert.Contains("Log: Adjust: event retry\n", output);
        }

        [Fact]
        public void WithoutConsentThereIsNoPassAndWithoutAnAdNoRevive()
        {
            // Consent rules apply here and the player gave none.
            string record = Path.Combine(Application.persistentDataPath, "GDPRPersistentData.json");
            string kept = File.Exists(record) ? File.ReadAllText(record) : null;
            if (kept != null) File.Delete(record);
            string applies = System.Environment.GetEnvironmentVariable("GAME_GDPR_APPLIES");
            System.Environment.SetEnvironmentVariable("GAME_GDPR_APPLIES", "true");
            try
            {
                Scenes.Register();
                SceneManager.LoadScene("Game");
                Program.Play(new[] { "frames 70", "touch 540 900", "frames 1", "release", "frames 1" });
                // No rewarded ad is ready: the one loaded is shown and not yet replaced.
                MaxSdk.ShowRewardedAd("HERE_GOES_YOUR_ANDROID_MAX_REWARDED_AD_UNIT_ID");
                Player.StateUpdated(PlayerState.Dead);
                Assert.False(SceneObjects.Find("Canvas/Fail/Content/PassButton").activeSelf);
                Assert.False(SceneObjects.Find("Canvas/Fail/Content/Revive/ReviveButton").activeSelf);
                Assert.Equal(0.75f, SceneObjects.Find("Canvas/Fail/Content/Revive").transform.localScale.y);
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("GAME_GDPR_APPLIES", applies);
                if (kept != null)
                {
                    File.WriteAllText(record, kept);
                }
                // The ad's reward and close still reach the screen, which retries: the level loads again.
                MaxSdk.LoadRewardedAd("HERE_GOES_YOUR_ANDROID_MAX_REWARDED_AD_UNIT_ID");
                Program.Play(new[] { "frames 200" });
            }
        }
    }
}
