/*
 * Tests the main game loop: a scripted run from touch to win, cheat input written through to the
 * saved prefs, a loss that counts only during gameplay, and the distributor that places new
 * popsicles. Scripted tests run a separate host process, while the others load the Game scene
 * in-process and step it with Program.Play.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using Main.CoreModule;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Path = System.IO.Path;

namespace Tests
{
    public class GameTests
    {
        [Fact]
        public void TouchStartsTheRunADragSteersAndTheRunwaysEndWins()
        {
            string[] screens = HostProcess.PlayGame("run.txt");
            // The first screen is dumped before any input, while the level intro is still up.
            Assert.Contains("Game state: LevelIntro", screens[0]);
            Assert.Contains("Canvas/Level/Text text=\"LEVEL 1\"", screens[1]);
            Assert.Contains("Canvas/SlideToPlay", screens[1]);
            Assert.Contains("Player/Content/Popsicle pos=(0.00, 0.50, 1.00)", screens[1]);
            Assert.Contains("Game state: Gameplay\nPlayer state: Moving at (0.00, 0.00, 0.00)", screens[1]);
            // A sixth of the screen's width to the right steers one unit across.
            Assert.Contains("Player pos=(1.02, 0.00, 0.42)", screens[2]);
            // The runner stops at z 29.53 in the Waiting state, and the game switches to GameWin
            // straight after.
            Assert.Contains("Player state: Waiting at (1.02, 0.00, 29.53)\nGame state: GameWin", screens[2]);
            // The camera ends 10 units behind the runner, at 29.53 − 10 = 19.53.
            Assert.Contains("Cameras/Main Camera pos=(0.00, 0.00, 19.53)", screens[3]);
            Assert.DoesNotContain("Canvas/Level/Text", screens[3]);
            Assert.DoesNotContain("Canvas/SlideToPlay", screens[3]);
        }

        [Fact]
        public void CheatChordsMoveToTheNextLevelAndAddCoins()
        {
            Dictionary<string, string> environment = HostProcess.SaveData();
            string output = HostProcess.Run(environment, "Game", HostProcess.Input("cheats.txt"));
            Assert.Contains("Canvas/Level/Text text=\"LEVEL 2\"", output);
            // The debugger shows the level id, which starts at 0, while the canvas counts from 1,
            // so id 1 appears as "LEVEL 2".
            Assert.Contains("Debugger/Level text=\"Level: 1\"", output);
            // The cheat's coins are read from PlayerPrefs.json in the run's GAME_DATA_DIR, so they
            // must have been saved to disk.
            Assert.Contains("\"Money\": 10000", File.ReadAllText(Path.Combine(environment["GAME_DATA_DIR"], "PlayerPrefs.json")));
        }

        [Fact]
        public void PlayerDyingLosesOnlyOnceTheRunHasStarted()
        {
            Scenes.Register();
            SceneManager.LoadScene("Game");
            Program.Play(new[] { "frames 70" });
            // Death during the intro is ignored, and the state stays LevelIntro.
            Player.StateUpdated(PlayerState.Dead);
            Assert.Equal(GameState.LevelIntro, GameController.Instance.State);
            Program.Play(new[] { "touch 540 900", "frames 1", "release", "frames 1" });
            Assert.Equal(GameState.Gameplay, GameController.Instance.State);
            Player.StateUpdated(PlayerState.Dead);
            // Lost, the level can be retried.
            Assert.Equal(GameState.Retryable, GameController.Instance.State);
            Assert.True(SceneObjects.Find("Canvas/Fail").activeSelf);
        }

        [Fact]
        public void DistributorQueuesTheFirstPopsicleAndPutsEachNewOneInTheNextPlaceOnThePath()
        {
            Scenes.Register();
            SceneManager.LoadScene("Game");
            Program.Play(new[] { "frames 1" });
            // After one frame, Content holds only the first, queued popsicle.
            Assert.Single(SceneObjects.Find("Player/Content").transform.Cast<Transform>());
            Popsicle second = PopsiclesDistributor.Instance.GetPopsicle();
            Popsicle third = PopsiclesDistributor.Instance.GetPopsicle();
            // Each new popsicle is placed one unit further along the path, at z 4 and then 5. The
            // generated total of 3 includes the first popsicle.
            Assert.Equal(new[] { 4f, 5f }, new[] { second, third }.Select(popsicle => popsicle.transform.position.z));
            Assert.Equal(3, PopsiclesDistributor.Instance.TotalPopsiclesGenerated);
        }
    }
}
