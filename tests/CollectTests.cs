/*
 * Xunit tests of collecting on the run. One test plays a whole scripted game through HostProcess
 * and reads its screen dumps. The others load the Game scene in-process, advance it frame by frame
 * with Program.Play, and drop entities onto the level with the Spawn helpers. Each in-process test
 * calls Scenes.Register and SceneManager.LoadScene, then plays 70 frames before it spawns
 * anything. Spawn plays 40 frames after placing an entity, so by the time it returns the entity
 * has been collected or has acted. Front then reads what the front popsicle holds.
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
    public class CollectTests
    {
        [Fact]
        public void MoldsConesAndYogurtGrowTheStackAndTheMagnetPullsWhatIsOffTheLane()
        {
            // PlayGame returns the dumped screens in order. The collection log may fall on either
            // of the first two screens, so both are joined and filtered into one ordered list.
            string[] screens = HostProcess.PlayGame("collect.txt");
            Assert.Equal(new[] { "Collected: mold 0", "Collected: ice-cream cone 1", "Collected: frozen yogurt Strawberries", "Collected: power-up Magnet", "Collected: frozen yogurt Mangoes" },
                screens[0].Split('\n').Concat(screens[1].Split('\n')).Where(line => line.StartsWith("Collected")));
            // Stacked items share the stack's z of 19.40 and rise one unit apart: the cone at
            // 1.50, then the strawberries at 2.50 and the mangoes at 3.50. The cone's Cream child
            // sits exactly where the cone does.
            Assert.Contains("Player/Content/Popsicle/IceCreamCone 1 pos=(0.00, 1.50, 19.40)\nPlayer/Content/Popsicle/IceCreamCone 1/Cream pos=(0.00, 1.50, 19.40)\n", screens[2]);
            Assert.Contains("Player/Content/Popsicle/FrozenYogurt Strawberries pos=(0.00, 2.50, 19.40)\nPlayer/Content/Popsicle/FrozenYogurt Mangoes pos=(0.00, 3.50, 19.40)", screens[2]);
            // The mold collected earns its task money, counted up over its label.
            Assert.Contains("Canvas/MoneyForTasks/Label 0 text=\"+1\"", screens[2]);
            // Pulled by the magnet: the mold off the lane, then the molds of the track and the rotator.
            Assert.Contains("Player/MoldTarget/CollectableMold(Clone) pos=(-2.25, 0.75, 20.07)", screens[2]);
            // Only lines that start with the bare "Player/Content/Popsicle pos=" are counted, so
            // each popsicle's child lines are left out and the count is the number of popsicles.
            Assert.Equal(6, screens[3].Split('\n').Count(line => line.StartsWith("Player/Content/Popsicle pos=")));
        }

        [Fact]
        public void TheMagnetPullsOnlyWhatTheStackTakes()
        {
            // The host runs the Game scene with Levels/Level01.json replaced by the magnet level
            // and feeds it the magnet script. Screens in the output are split on the "--- screen
            // ---" marker, and index 1 is the first screen after it.
            string output = HostProcess.Run(HostProcess.SaveData(("Levels/Level01.json", System.IO.File.ReadAllText(HostProcess.Input("magnet-level.json")))), "Game", HostProcess.Input("magnet.txt"));
            Assert.DoesNotContain("Error", output);
            string[] screen = output.Split("--- screen ---")[1].Split('\n');
            // One cone of the two side by side and three of the four scoops; the cone further on stays too.
            Assert.Equal(new[] { "IceCreamCone 1", "FrozenYogurt Berries", "FrozenYogurt Strawberries", "FrozenYogurt Strawberries" },
                screen.Select(line => line.Split(" pos=")[0].Split('/')).Where(path => path.Length == 4 && path[2] == "Popsicle" && !path[3].Contains("(Clone)")).Select(path => path[3]));
            // Keeping only lines whose path has exactly two segments lists the collectables still
            // lying directly under Level, meaning the ones the stack did not take.
            Assert.Equal(new[] { "Level/CollectableIceCreamCone(Clone) pos=(-2.50, 0.50, 8.50)", "Level/CollectableFrozenYogurt(Clone) pos=(-2.50, 0.50, 14.50)", "Level/CollectableIceCreamCone(Clone) pos=(-2.50, 0.50, 19.50)" },
                screen.Where(line => line.StartsWith("Level/Collectable") && line.Split('/').Length == 2));
        }

        [Fact]
        public void ATaskLabelComesOverItsMoldFloatsAndGoes()
        {
            Scenes.Register();
            SceneManager.LoadScene("Game");
            Program.Play(new[] { "frames 70" });
            // Flex data 0 places a mold half a cell left of and half a cell ahead of the player,
            // so it is collected within the 40 frames Spawn plays.
            Spawn(EntityID.CollectableMold, 0);
            Transform label = SceneObjects.Find("Canvas/MoneyForTasks/Label 0").transform;
            Assert.True(label.gameObject.activeSelf);
            // The label has to be moved away from the origin, over its mold, to pass.
            Assert.NotEqual(Vector3.zero, label.localPosition);
            // After another 120 frames the label is expected to have been turned off.
            Program.Play(new[] { "frames 120" });
            Assert.False(label.gameObject.activeSelf);
        }

        /// <summary>An entity as the level would have it, on the player's cell or at a place away from the run.</summary>
        private static Entity Spawn(EntityID id, params int[] flexData) => Spawn(Player.Instance.transform.position + new Vector3(-0.5f, 0f, 0.5f), id, flexData);

        /// <summary>
        /// The entity is instantiated from its EntitySO prefab under Level at the given world
        /// point, its flex data is unpacked, and 40 frames are played. Callers compare the result
        /// with == null, which Unity makes true once an object is destroyed, to tell whether it was
        /// collected.
        /// </summary>
        private static Entity Spawn(Vector3 at, EntityID id, params int[] flexData)
        {
            Entity entity = UnityEngine.Object.Instantiate(EntitySO.ByID((int)id).Prefab, at, Quaternion.identity, SceneObjects.Find("Level").transform).GetComponent<Entity>();
            entity.UnpackFlexData(flexData.ToList());
            Program.Play(new[] { "frames 40" });
            return entity;
        }

        /// <summary>What is piled on the front popsicle, its look left out.</summary>
        private static string[] Front() => SceneObjects.Find("Player/Content").transform.Cast<Transform>().Last().Cast<Transform>().Skip(1).Select(item => item.name).ToArray();

        [Fact]
        public void AContainerTakesOneConeAndThreeScoopsButAContainerWithNoLimitTakesMore()
        {
            Scenes.Register();
            SceneManager.LoadScene("Game");
            Program.Play(new[] { "frames 70" });
            // The first cone is collected and destroyed. The second is refused because the
            // container already holds a cone, so it survives.
            Assert.True(Spawn(EntityID.CollectableIceCreamCone, 0) == null);
            Assert.False(Spawn(EntityID.CollectableIceCreamCone, 1) == null);
            // The four scoops get flex data 0, 1, 2 and 0. Only the first three are taken, in the
            // order Strawberries, Berries, Mangoes, and the repeated 0 is refused.
            for (int i = 0; i < 4; i++)
            {
                Spawn(EntityID.CollectableFrozenYogurt, i % 3);
            }
            Assert.Equal(new[] { "IceCreamCone 0", "FrozenYogurt Strawberries", "FrozenYogurt Berries", "FrozenYogurt Mangoes" }, Front());

            // The sixth container has no limit configured.
            for (int i = 0; i < 5; i++)
            {
                // Five molds are collected before any more scoops are offered.
                Spawn(EntityID.CollectableMold, 0);
            }
            for (int i = 0; i < 4; i++)
            {
                Spawn(EntityID.CollectableFrozenYogurt, 0);
            }
            // Front skips the popsicle's look, so the 4 counted here are all scoops, one more than
            // the three-scoop limit seen above.
            Assert.Equal(4, Front().Length);
        }

        [Fact]
        public void TrackRecyclesEachMoldInTurnAndTheRotatorLaysOutItsMolds()
        {
            Scenes.Register();
            SceneManager.LoadScene("Game");
            // A touch at 540, 900 held for one frame and then released starts the run.
            Program.Play(new[] { "frames 70", "touch 540 900", "frames 1", "release" });
            // Both tracks are placed at x 20 and x 30, well off the lane, so the player never
            // reaches them. One gets flex data 1 and the other -1.
            MoldsTrack up = (MoldsTrack)Spawn(new Vector3(20f, 0f, 0f), EntityID.MoldsTrack, 1);
            MoldsTrack down = (MoldsTrack)Spawn(new Vector3(30f, 0f, 0f), EntityID.MoldsTrack, -1);
            // Setting the speed field to 30 on both tracks makes 60 frames enough for every slot
            // on the up track to change height.
            SceneObjects.Set(up, "speed", 30f);
            SceneObjects.Set(down, "speed", 30f);
            // Reads the world y of every slot under the track's first child, in child order.
            float[] Heights(MoldsTrack track) => track.transform.Cast<Transform>().First().Cast<Transform>().Select(slot => slot.position.y).ToArray();
            float[] upBefore = Heights(up);
            Program.Play(new[] { "frames 60" });
            // Every mold has moved: the first two went round and let the others on.
            Assert.All(Heights(up).Zip(upBefore), pair => Assert.NotEqual(pair.First, pair.Second));
            // Every slot on the down track stays above -2 and at most 11.
            Assert.All(Heights(down), height => Assert.True(height > -2f && height <= 11f));
            // A mold taken from the front of a track on the run: its slot goes round at once and the next two move on.
            float[] taken = Heights((MoldsTrack)Spawn(EntityID.MoldsTrack, 1));
            Assert.Equal(new[] { -11f, 5f, 7.9f, 9f }, taken.Select(height => (float)Math.Round(height, 1)));

            // The rotator is placed far off the lane at x 40 with flex data 3 and -1. Three of its
            // four molds are active.
            CollectableMoldsRotator rotator = (CollectableMoldsRotator)Spawn(new Vector3(40f, 0f, 0f), EntityID.CollectableMoldsRotator, 3, -1);
            Transform[] molds = rotator.transform.Cast<Transform>().First().Cast<Transform>().ToArray();
            Assert.Equal(new[] { true, true, true, false }, molds.Select(mold => mold.gameObject.activeSelf));
            // The three molds sit 1.5 from the centre, 120 degrees apart. The first is straight up
            // at (0, 1.5), and the others are at 1.5 × cos 30° ≈ 1.30 across and 1.5 × sin 30° =
            // 0.75 down, on either side.
            Assert.Equal(new[] { "(0.00, 1.50, 0.00)", "(1.30, -0.75, 0.00)", "(-1.30, -0.75, 0.00)" }, molds.Take(3).Select(mold => mold.localPosition.ToString()));
        }
    }
}
