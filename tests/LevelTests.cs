/*
 * Checks how levels are loaded and unpacked. A scripted run shows the splash over the first level,
 * whose tiles are each placed on their cell's corner. An in-process test switches to the gold
 * level and back through AppController and TransitionsHandler, checking the tiles, the sky colour
 * and the material each time. Tiles reads the Level object's children on the Runway layer, so
 * every child of Level must carry an Entity. LevelUnpacked is a static event, so the subscription
 * is removed in finally.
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
    public class LevelTests
    {
        private static Entity[] Tiles() => SceneObjects.Find("Level").transform.Cast<Transform>().Select(tile => tile.GetComponent<Entity>()).Where(entity => entity.MapLayer == MapLayer.Runway).ToArray();

        [Fact]
        public void StartShowsTheSplashOverTheUnpackedFirstLevelThenHidesIt()
        {
            string[] screens = HostProcess.PlayGame("level.txt");
            Assert.Contains("App/Canvas/Splash", screens[1]);
            Assert.DoesNotContain("App/Canvas/Splash", screens[2]);
            // Level01: runway, half, narrow centre, runway, down the middle of the run, each on its cell's corner.
            Assert.Contains("Level/Runway(Clone) pos=(-2.50, -0.50, -0.50)\nLevel/RunwayHalf(Clone) pos=(-2.50, -0.50, 9.50)\n"
                + "Level/RunwayNarrowCenter(Clone) pos=(-2.50, -0.50, 14.50)\n", screens[2]);
            Assert.Contains("Level/RunwayNarrowCenter(Clone)/TransitionOut pos=(-2.50, -0.50, 18.50)\nLevel/Runway(Clone) pos=(-2.50, -0.50, 19.50)", screens[2]);
        }

        [Fact]
        public void TransitionLoadsTheGoldLevelWithItsLookThenTheNormalLevelAgain()
        {
            Scenes.Register();
            SceneManager.LoadScene("Game");
            int unpacked = 0;
            Action onUnpacked = () => unpacked++;
            LevelMapper.LevelUnpacked += onUnpacked;
            try
            {
                Program.Play(new[] { "frames 1" });
                // These heights match the first level's tile origins: z -0.5, 9.5, 14.5 and 19.5
                // are 10, 5 and 5 apart, and the last tile spans 10.
                Assert.Equal(new[] { 10, 5, 5, 10 }, Tiles().Select(tile => tile.GridSize.y));
                // A plain tile stretches over its cells.
                Assert.Equal(new Vector3(5f, 1f, 10f), Tiles()[0].transform.localScale);
                Assert.Same(SceneObjects.Find("Level").GetComponent<Level>(), SceneDatabase.ActiveLevel);

                AppController.LoadGoldLevel();
                // Five frames in, the transition is showing and the old level's four tiles are
                // still in place.
                Program.Play(new[] { "frames 5" });
                Assert.True(TransitionsHandler.Instance.IsShowing);
                Assert.Equal(4, Tiles().Length);
                Program.Play(new[] { "frames 30" });
                Assert.False(TransitionsHandler.Instance.IsShowing || SceneObjects.Find("App/Canvas/Overlay").activeSelf);
                // The gold level has two tiles, each 20 cells long.
                Assert.Equal(new[] { 20, 20 }, Tiles().Select(tile => tile.GridSize.y));
                // Colours are compared through ToString, which rounds to the printed precision.
                Assert.Equal(new Color(1f, 0.75f, 0.2f).ToString(), Shader.GetGlobalColor("_SkyTopColor").ToString());
                Assert.Equal("Gold", Tiles()[0].GetComponent<MeshRenderer>().sharedMaterials.Single().name);

                AppController.LoadLevel();
                Program.Play(new[] { "frames 35" });
                Assert.Equal(4, Tiles().Length);
                Assert.Equal(new Color(0.4f, 0.7f, 1f).ToString(), Shader.GetGlobalColor("_SkyTopColor").ToString());
                // The normal level's tile has no shared material, so the gold material is gone.
                Assert.Empty(Tiles()[0].GetComponent<MeshRenderer>().sharedMaterials);
                // One unpack for the start, one for the gold level and one for the return to the
                // normal level.
                Assert.Equal(3, unpacked);
            }
            finally
            {
                LevelMapper.LevelUnpacked -= onUnpacked;
            }
        }
    }
}
