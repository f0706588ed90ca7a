/*
 * Tests the level mechanisms in a running game: trigger buttons and their platforms, a lever and
 * its runways, hazards that take popsicles, the third level's flamethrower, and revive. Run sets
 * CurrentLevelID only while the scene loads, then puts it back to 0. It plays 70 frames and a
 * touch and release to start the run. Spawn<T> places an entity at the player's position plus an
 * offset and plays no frames, so each test decides when the entity acts. Y reads an object's world
 * height by its path.
 */
using System;
using System.Linq;
using Host;
using Main.CoreModule;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class MechanismTests
    {
        /// <summary>The first level, or the given one, started and running.</summary>
        private static void Run(int level = 0)
        {
            PlayerPrefs.SetInt("CurrentLevelID", level);
            Scenes.Register();
            SceneManager.LoadScene("Game");
            PlayerPrefs.SetInt("CurrentLevelID", 0);
            Program.Play(new[] { "frames 70", "touch 540 900", "frames 1", "release" });
        }

        private static T Spawn<T>(EntityID id, Vector3 offset, params int[] flexData) where T : Entity
        {
            T entity = UnityEngine.Object.Instantiate(EntitySO.ByID((int)id).Prefab, Player.Instance.transform.position + offset, Quaternion.identity, SceneObjects.Find("Level").transform).GetComponent<T>();
            entity.UnpackFlexData(flexData.ToList());
            return entity;
        }

        private static float Y(string path) => SceneObjects.Find(path).transform.position.y;

        [Fact]
        public void ButtonsOpenTheirPlatformsOnceEachInTurn()
        {
            // Level index 2 is the third level, which has the trigger platforms.
            Run(2);
            Program.Play(new[] { "frames 180" });
            string molds = "Level/MoldsPlatformTriggerReceiver(Clone)/";
            // The molds' lift goes all the way down before the doors close over it, and opens them again after.
            Assert.Equal(-3f, Y(molds + "Lift"), 1);
            Assert.Equal(1.5f, SceneObjects.Find(molds + "LeftDoor").transform.position.x, 1);
            Program.Play(new[] { "frames 120" });
            Assert.Equal(3f, SceneObjects.Find(molds + "LeftDoor").transform.position.x, 1);

            // The power-up platform opened its doors once, however often its channel fires, and raised its lift.
            string platform = "Level/PowerUpPlatformTriggerReceiver(Clone)/";
            // Firing channel 1 again, after its platform has already opened, must not open the
            // doors a second time.
            TriggerButton.Triggered(1);
            Program.Play(new[] { "frames 360" });
            Assert.Equal(-1.5f, Y(platform + "Lift"), 2);
            // After 360 frames the left door sits at 51.5 − 4 = 47.5 on z.
            Assert.Equal(51.5f - 4f, SceneObjects.Find(platform + "LeftDoor").transform.position.z, 2);
        }

        [Fact]
        public void LeverMovesTheRunwayOnItsChannel()
        {
            Run();
            // The lever and the first receiver share channel 7 through their flex data; the second
            // receiver is on channel 8.
            LeverEmitter lever = Spawn<LeverEmitter>(EntityID.LeverEmitter, new Vector3(10f, 0f, 0f), 7);
            PerpendicularRunwayLeverReceiver own = Spawn<PerpendicularRunwayLeverReceiver>(EntityID.PerpendicularRunwayLeverReceiver, new Vector3(20f, 0f, 0f), 7);
            PerpendicularRunwayLeverReceiver other = Spawn<PerpendicularRunwayLeverReceiver>(EntityID.PerpendicularRunwayLeverReceiver, new Vector3(30f, 0f, 0f), 8);
            int ends = 0;
            Action onEnd = () => ends++;
            LeverEmitter.ReachedEnd += onEnd;
            // Moving the lever's handle to x 0.05 brings every segment on channel 7 to a height of
            // -0.1, while the channel 8 segments stay at 0.
            lever.transform.Cast<Transform>().Single(part => part.name == "Lever").localPosition = new Vector3(0.05f, 0f, 0f);
            Program.Play(new[] { "frames 1" });
            Assert.All(own.transform.Cast<Transform>().Where(part => part.name.StartsWith("Segment")), segment => Assert.Equal(-0.1f, segment.position.y, 3));
            Assert.All(other.transform.Cast<Transform>().Where(part => part.name.StartsWith("Segment")), segment => Assert.Equal(0f, segment.position.y, 3));
            lever.transform.Cast<Transform>().Single(part => part.name == "Lever").localPosition = new Vector3(-0.05f, 0f, 0f);
            // Moving the handle to x -0.05 reaches an end, and ReachedEnd is raised only once over
            // the two frames.
            Program.Play(new[] { "frames 2" });
            LeverEmitter.ReachedEnd -= onEnd;
            Assert.Equal(1, ends);
        }

        [Fact]
        public void HazardsTakePopsiclesAndTheEmptyStackLoses()
        {
            Run();
            Program.Play(new[] { "frames 30" });
            Assert.Equal(1, Player.Instance.Length);
            // The spike goes half a cell left of the player and 1.5 ahead, where the single
            // popsicle reaches it within one frame.
            Spawn<ObstacleSpike>(EntityID.ObstacleSpike, new Vector3(-0.5f, 0f, 1.5f));
            Program.Play(new[] { "frames 1" });
            // Losing the only popsicle empties the stack, which kills the player and makes the
            // level retryable.
            Assert.Equal(0, Player.Instance.Length);
            Assert.Equal(PlayerState.Dead, Player.Instance.State);
            Assert.Equal(GameState.Retryable, GameController.Instance.State);
            Program.Play(new[] { "frames 30" });
            Assert.True(Player.Instance.IsFalling && Player.Instance.transform.position.y < -1f);

            // Run reloads the scene, so the second half starts on a fresh level.
            Run();
            int squashed = 0;
            Action<Popsicle> onSquashed = popsicle => squashed++;
            Popsicle.OnSquashed += onSquashed;
            // The gate is placed at x -2.5 with flex data 0, and exactly one popsicle is squashed
            // by it within 20 frames.
            Spawn<SpikesGate>(EntityID.SpikesGate, new Vector3(-2.5f, 0f, 0.5f), 0);
            Program.Play(new[] { "frames 20" });
            Popsicle.OnSquashed -= onSquashed;
            Assert.Equal(1, squashed);
            Assert.Equal(GameState.Retryable, GameController.Instance.State);
        }

        [Fact]
        public void TheThirdLevelsFlamethrowerBurnsTheRunnerPassingUnderItAndRestartsTheLevel()
        {
            // Shielded, the runner gets past the spikes to the flamethrower.
            string output = HostProcess.Run(HostProcess.SaveData(("PlayerPrefs.json", "{\"CurrentLevelID\": 2}"), ("upgrades.json", "{\"Shield\": 3}")), "Game", HostProcess.Input("flamethrower.txt"));
            // The host runs the third level with a shield level of 3 saved in upgrades.json and
            // feeds it the flamethrower script.
            Assert.DoesNotContain("Error", output);
            Assert.Contains("Log: Audio: flamethrower\nLog: Player failed by own error: firethrewer", output);
            // Only the output after the failure message is searched, so the level's reload must
            // come after the burn.
            Assert.Contains("Level unpacked: Normal\nGame state: LevelIntro", output.Substring(output.IndexOf("firethrewer")));
        }

        [Fact]
        public void ReviveBringsThePopsiclesBackAndHazardsNearbyStandDown()
        {
            Run(2);
            Program.Play(new[] { "frames 30" });
            Spawn<ObstacleSpike>(EntityID.ObstacleSpike, new Vector3(-0.5f, 0f, 1.5f));
            Program.Play(new[] { "frames 5" });
            Assert.Equal(PlayerState.Dead, Player.Instance.State);
            // Revive is called while the player is dead.
            Player.Instance.Revive();
            Program.Play(new[] { "frames 10" });
            Assert.True(Player.Instance.HasRevived);
            Assert.Equal(1, Player.Instance.Length);
            Assert.Equal(PlayerState.Moving, Player.Instance.State);
            // Sixty frames later the stack still has its popsicle, so the spike beside the player
            // does not take it again.
            Program.Play(new[] { "frames 60" });
            Assert.Equal(1, Player.Instance.Length);
        }
    }
}
