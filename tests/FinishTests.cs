using System;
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
    public class FinishTests
    {
        [Fact]
        public void EachStepSellsAtItsMultiplierTheTowerClimbsAndTheEmptyStackWins()
        {
            List<int> multipliers = new List<int>();
            Action<Popsicle, int> onSold = (popsicle, multiplier) => multipliers.Add(multiplier);
            Player.PopsicleSold += onSold;
            PlayerPrefs.SetInt("CurrentLevelID", 3);
            int balance = ItemManager.Instance.GetMoney();
            try
            {
                Scenes.Register();
                SceneManager.LoadScene("Game");
                Program.Play(new[] { "frames 70", "touch 540 900", "frames 1", "release" });
                Assert.Equal(new[] { 45f, 85f, 125f }, SceneObjects.Find("Level/Finish(Clone)").GetComponentsInChildren<FinishLineStep>().Select(step => step.ZPosition));
                Program.Play(new[] { "frames 380" });
                // The sale shows its payout over the popsicle.
                Assert.Equal("+10", SceneObjects.Find("Canvas/PopsicleSold").GetComponentsInChildren<TMPro.TextMeshProUGUI>().Single().text);
                Assert.Equal("10", SceneObjects.Find("Canvas/PopsiclesSoldSum/Content/Text").GetComponent<TMPro.TextMeshProUGUI>().text);
                // The multiplier label grows in over the sale.
                Assert.Equal(Vector3.one, SceneObjects.Find("Player/Multiplier/Label").transform.localScale);
                Program.Play(new[] { "frames 920" });
            }
            finally
            {
                PlayerPrefs.SetInt("CurrentLevelID", 0);
                Player.PopsicleSold -= onSold;
            }
            // Four popsicles: one at each of the first two steps, the two left on the tower, which climbs.
            Assert.Equal(new[] { 1, 2, 3, 4 }, multipliers);
            Assert.Equal(100, MoneyTracker.Instance.MoneyEarned);
            Assert.Equal(0, Player.Instance.Length);
            Assert.Equal(GameState.GameWin, GameController.Instance.State);
            Assert.False(SceneObjects.Find("Canvas/PopsiclesSoldSum/Content").activeSelf);
            Assert.Equal(1f, SceneObjects.Find("Canvas/LevelSlider/Fill").GetComponent<UnityEngine.UI.Image>().fillAmount);
            // The banner names the level won, and a second on, "tap to continue" fades in.
            Assert.Equal("LEVEL 4", SceneObjects.Find("Canvas/LevelCleared/Content/Title").GetComponent<TMPro.TextMeshProUGUI>().text);
            Assert.Equal(1f, SceneObjects.Find("Canvas/LevelCleared/Content/Title").transform.localScale.x);
            Program.Play(new[] { "frames 90" });
            Assert.Equal(1f, SceneObjects.Find("Canvas/TapToContinue").GetComponent<CanvasGroup>().alpha);
            // The earnings fly to the counter: the balance grows by their sum, and the counter counts up to it.
            Assert.Equal(balance + 100, ItemManager.Instance.GetMoney());
            Assert.Equal((balance + 100).ToString(), SceneObjects.Find("Canvas/Money/Content/Text").GetComponent<TMPro.TextMeshProUGUI>().text);
        }

        [Fact]
        public void AnEarlyTapKeepsTheEarningsAndTheBalanceIsKeptAcrossARestart()
        {
            Dictionary<string, string> environment = HostProcess.SaveData(("PlayerPrefs.json", "{\"CurrentLevelID\": 3, \"Money\": 40}"));
            string won = HostProcess.Run(environment, "Game", HostProcess.Input("early-tap.txt"));
            // A level won asks the store for a review.
            Assert.Contains("Log: Review: requested\nLog: Review: launched", won);
            // A tap goes on to the next level, which the save data keeps, before the earnings' stack reached the counter; the balance has them.
            Assert.Contains("Level unpacked: Normal\nGame state: LevelIntro", won.Substring(won.IndexOf("Game state: GameWin")));
            Assert.DoesNotContain("Money:", won);
            string saved = File.ReadAllText(Path.Combine(environment["GAME_DATA_DIR"], "PlayerPrefs.json"));
            Assert.Contains("\"CurrentLevelID\": 4", saved);
            Assert.Contains("\"Money\": 140", saved);
            Assert.Contains("Canvas/Money/Content/Text text=\"140\"", HostProcess.Run(environment, "Game"));
        }

        [Fact]
        public void TheMeterStoppedByATapGrantsTheEarningsAtThePickedMultiplierForARewardedAd()
        {
            Dictionary<string, string> environment = HostProcess.SaveData(("PlayerPrefs.json", "{\"CurrentLevelID\": 3, \"Money\": 40}"));
            string output = HostProcess.Run(environment, "Game", HostProcess.Input("meter.txt"));
            Assert.DoesNotContain("Error", output);
            string[] screens = output.Split("--- screen ---");
            // The arrow stopped on the second multiplier, x3; the buttons came in with the ad ready.
            Assert.Contains("Canvas/RVMeter/Content/MultipliedValue/Text text=\"300\"", screens[1]);
            Assert.Contains("Canvas/RVMeter/Content/MultiplierButton image(fill=1.00, color=RGBA(1.00, 1.00, 1.00, 1.00)) alpha=1.00", screens[1]);
            Assert.Contains("Log: Adjust: event rv_clicked ad=rv_multiplier", output);
            Assert.Contains("Log: Adjust: event rv_ended ad=rv_multiplier\nMoney: 300 transferred, balance 440", output);
            Assert.DoesNotContain("Canvas/RVMeter/Content", screens[2]);
        }

        [Fact]
        public void AStoredPassIsSpentOnlyOnceTheArrowIsStopped()
        {
            Dictionary<string, string> environment = HostProcess.SaveData(("PlayerPrefs.json", "{\"CurrentLevelID\": 3, \"BallTheraPass\": 1}"));
            string input = Path.Combine(environment["GAME_DATA_DIR"], "pass.txt");
            File.WriteAllLines(input, new[] { "frames 70", "touch 540 900", "frames 1", "release", "frames 1330", "click Canvas/RVMeter/Content/PassButton", "frames 1",
                "touch 540 960", "frames 1", "release", "frames 90", "click Canvas/RVMeter/Content/PassButton", "frames 60" });
            string output = HostProcess.Run(environment, "Game", input);
            // Before the tap the pass is refused; after it, the pass goes for one and a half times the earnings.
            Assert.Contains("[RVMeter] Trying to pass when not ready!", output);
            Assert.Contains("Money: 100 transferred, balance 100", output);
            Assert.Contains("Money: 150 transferred, balance 250", output);
            Assert.Contains("\"BallTheraPass\": 0", File.ReadAllText(Path.Combine(environment["GAME_DATA_DIR"], "PlayerPrefs.json")));
        }

        [Fact]
        public void ThePassAdThatDoesNotRewardLeavesThePassOnOfferAndAnotherTryGrantsIt()
        {
            Dictionary<string, string> environment = HostProcess.SaveData(("PlayerPrefs.json", "{\"CurrentLevelID\": 3, \"Money\": 40}"));
            string input = Path.Combine(environment["GAME_DATA_DIR"], "pass.txt");
            File.WriteAllLines(input, new[] { "frames 70", "touch 540 900", "frames 1", "release", "frames 1330", "touch 540 960", "frames 1", "release", "frames 90",
                "ad fail", "click Canvas/RVMeter/Content/MultiplierButton", "frames 10", "click Canvas/RVMeter/Content/MultiplierButton", "frames 10",
                "click Canvas/RVMeter/Content/PassButton", "frames 10", "click Canvas/RVMeter/Content/PassButton", "frames 60" });
            string output = HostProcess.Run(environment, "Game", input);
            // The failed multiplier ad leaves none ready, so the pass is offered; its first try finds no ad, the second grants it.
            Assert.Contains("Money: 200 transferred, balance 340", output);
        }
    }
}
