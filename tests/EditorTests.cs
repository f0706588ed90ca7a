/*
 * Tests the level editor in two ways. Host-process runs feed scripted input to the LevelEditor
 * scene and then start the Game scene on the same environment, so the game loads whatever the
 * editor saved. An in-process test calls EntitiesHandler directly. The editor logs each action as
 * an "Editor: " line listing the level's entities as "name at (column, row) [flex data]". A saved
 * CurrentLevelID of 3 shows up in the editor as "Level 4".
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using Main.CoreModule;
using Main.LevelEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Path = System.IO.Path;

namespace Tests
{
    public class EditorTests
    {
        [Fact]
        public void TheEditorPlacesChangesMovesAndDeletesUndoesAndRedoesAndTheGameLoadsTheSavedLevel()
        {
            Dictionary<string, string> environment = HostProcess.SaveData(("PlayerPrefs.json", "{\"CurrentLevelID\": 3}"));
            string output = HostProcess.Run(environment, "LevelEditor", HostProcess.Input("editor.txt"));
            Assert.DoesNotContain("Error", output);
            // Each Editor line is cut at the first " | Collectable", and any TriggerButton entry
            // is then appended. For example, "Editor: AddEntityAction | CollectableMold … |
            // TriggerButton at (2, 8) [1]" becomes "Editor: AddEntityAction TriggerButton at (2,
            // 8) [1]". Lines that list no TriggerButton, such as the tool and undo lines, keep
            // only their first part.
            string[] edits = output.Split('\n').Where(line => line.StartsWith("Editor: ")).Select(line => line.Split(" | Collectable")[0] + (line.Contains("TriggerButton") ? " " + line.Substring(line.IndexOf("TriggerButton")) : "")).ToArray();
            Assert.Equal(new[]
            {
                "Editor: tool Camera",
                "Editor: tool Trigger Button",
                "Editor: AddEntityAction TriggerButton at (2, 8) [1]",
                "Editor: tool Trigger Button",
                "Editor: ModifyEntityAction TriggerButton at (2, 8) [2]",
                "Editor: ModifyEntityAction TriggerButton at (3, 8) [2]",
                "Editor: DeleteEntityAction",
                "Editor: undo",
                "Editor: DeleteEntityAction TriggerButton at (3, 8) [2]",
                "Editor: undo",
                "Editor: ModifyEntityAction TriggerButton at (2, 8) [2]",
                "Editor: redo",
                "Editor: ModifyEntityAction TriggerButton at (3, 8) [2]",
            }, edits);
            // The tool label shows the display name "Trigger Button", not the entity name.
            Assert.Contains("Canvas/Editor/ToolSelected text=\"Trigger Button\"", output);
            Assert.Contains("Canvas/Editor/LevelLoaded text=\"Level 4\"", output);
            // The game starts on the level as saved.
            Assert.Contains("Level/TriggerButton(Clone)/Label pos=(0.50, 0.50, 7.50) text=\"2\"", HostProcess.Run(environment, "Game"));
        }

        [Fact]
        public void TheAcrossTheRunToolsPlaceMoveDeleteAndSetTheirEntitiesWhichTheGameLoads()
        {
            Dictionary<string, string> environment = HostProcess.SaveData(("PlayerPrefs.json", "{\"CurrentLevelID\": 3}"));
            string output = HostProcess.Run(environment, "LevelEditor", HostProcess.Input("editor-tools.txt"));
            Assert.DoesNotContain("Error", output);
            // A modify action logs the whole surface, so the three molds and both finish lines all
            // appear on a single line.
            Assert.Contains("Editor: ModifyEntityAction | CollectableMold at (2, 3) [0] | CollectableMold at (2, 5) [0] | CollectableMold at (2, 7) [0] | Finish at (0, 10) [] | Finish at (0, 18) []\n", output);
            // The flamethrower is the last entity listed just before a delete action, and the game
            // run below shows no flamethrower.
            Assert.Contains("Flamethrower at (0, 14) []\nEditor: DeleteEntityAction", output);
            Assert.Contains("DippingPoolHalf at (0, 1) [1]\n", output);
            Assert.Contains("DippingPoolHalf at (0, 1) [2]\n", output);
            // The gate cycles from its own pattern, and a drag leaves it where it was dropped.
            Assert.Contains("SpikesGate at (0, 16) [0]\nEditor: ModifyEntityAction", output);
            Assert.Contains("SpikesGate at (0, 16) [1]\n", output);
            Assert.Contains("SpikesGate at (0, 15) [2]\n", output);
            Assert.Contains("ToppingDispenser at (0, 19) [1]", output);
            Assert.Contains("TextureBombSpawner at (0, 17) [1]", output);
            // A spike dragged follows the pointer; a second one clicked again goes.
            Assert.Contains("ObstacleSpike at (3, 9) []\n", output);
            Assert.Contains("ObstacleSpike at (4, 8) []\nEditor: DeleteEntityAction", output);
            // A rotator takes the drag's spikes, then a click turns it the other way.
            Assert.Contains("SpikesRotator at (4, 4) [3,1]\n", output);
            // The second flex value changes from 1 to -1 while the rotator stays at (4, 4) with 3
            // spikes.
            Assert.Contains("SpikesRotator at (4, 4) [3,-1]\n", output);
            Assert.Contains("SpikesSlider at (0, 14) []\n", output);
            // The two sliders are listed at rows 16 and 6, and a delete follows.
            Assert.Contains("SpikesSlider at (0, 16) [] | SpikesSlider at (0, 6) []\nEditor: DeleteEntityAction", output);
            Assert.Contains("SauceDispenser at (0, 11) [2]\nEditor: ModifyEntityAction", output);
            Assert.Contains("SauceDispenser at (0, 13) [3]\n", output);
            string game = HostProcess.Run(environment, "Game");
            // Every position in the game follows world x = column − 2.5 and z = row − 0.5, all at
            // height 0.5. For example, the finish at (0, 18) lands at (-2.50, 0.50, 17.50), and
            // the spike at (3, 9) lands at (0.50, 0.50, 8.50).
            Assert.Contains("Level/Finish(Clone) pos=(-2.50, 0.50, 17.50)", game);
            Assert.DoesNotContain("Level/Flamethrower(Clone)", game);
            Assert.Contains("Level/DippingPoolHalf(Clone)/Label pos=(-2.50, 0.50, 0.50)", game);
            Assert.Contains("Level/SpikesGate(Clone) pos=(-2.50, 0.50, 14.50)", game);
            Assert.Contains("Level/ToppingDispenser(Clone)/Label pos=(-2.50, 0.50, 18.50) text=\"CHOCO CHIPS\"", game);
            Assert.Contains("Level/TextureBombSpawner(Clone) pos=(-2.50, 0.50, 16.50)", game);
            Assert.Contains("Level/ObstacleSpike(Clone) pos=(0.50, 0.50, 8.50)", game);
            // With flex data [3, -1], the rotator builds Spike 0 to Spike 2 and no Spike 3.
            Assert.Contains("Level/SpikesRotator(Clone)/Content/Spike 2 ", game);
            Assert.DoesNotContain("Level/SpikesRotator(Clone)/Content/Spike 3 ", game);
            Assert.Contains("Level/SpikesSlider(Clone) pos=(-2.50, 0.50, 15.50)", game);
            Assert.Contains("Level/SauceDispenser(Clone)/Label pos=(-2.50, 0.50, 12.50) text=\"SUGAR LIME\"", game);
        }

        [Fact]
        public void AToolOnTakenCellsChangesNothingAndAPlacedPoolRunsTwoRows()
        {
            // The data is started empty, so the level comes from the scene and not from an earlier
            // save.
            Dictionary<string, string> environment = HostProcess.SaveData();
            string output = HostProcess.Run(environment, "LevelEditor", HostProcess.Input("editor-refused.txt"));
            Assert.DoesNotContain("Error", output);
            // No edit but the pool's, after which the cone and the mold that were clicked are still there.
            string[] edits = output.Split('\n').Where(line => line.StartsWith("Editor: ") && !line.StartsWith("Editor: tool") && line != "Editor: undo").ToArray();
            // The refused clicks log nothing; only the pool's placement adds a line.
            Assert.Single(edits);
            Assert.Contains("CollectableIceCreamCone at (2, 7) [1] | CollectableFrozenYogurt at (2, 10) [0] | CollectableFrozenYogurt at (2, 12) [2] | PowerUpDispenser at (2, 15) [0] | CollectableMold at (0, 19) [0]", edits[0]);
            Assert.EndsWith("DippingPoolHalf at (0, 13) [0]", edits[0]);
            // The game's pool runs rows 13 and 14, its way out on the second.
            Assert.Contains("Level/DippingPoolHalf(Clone)/TransitionOut pos=(-2.50, 0.50, 13.50)", HostProcess.Run(environment, "Game"));
        }

        [Fact]
        public void AnEntityCannotGoOnAnotherOnesFootprint()
        {
            // The editor loads level id 3 in-process. The finally block puts the id back to 0, so
            // this setting never carries into other in-process tests.
            PlayerPrefs.SetInt("CurrentLevelID", 3);
            try
            {
                Scenes.Register();
                SceneManager.LoadScene("LevelEditor");
                Program.Play(new[] { "frames 2" });
                // The finish line's origin is (0, 10) and it is five cells wide.
                EntitiesHandler.Instance.AddEntity(new EntityRepresentation(new Vector2Int(3, 10), Vector2Int.one, (int)EntityID.TriggerButton, MapLayer.Surface, false, new List<int> { 1 }));
                Assert.False(EntitiesHandler.Instance.SurfaceLayerEntities.ContainsKey(new Vector2Int(3, 10)));
                // Asking for the covered cell returns the finish itself, the entity that owns that
                // footprint.
                Assert.Equal(EntityID.Finish, (EntityID)EntitiesHandler.Instance.GetEntityAtCell(MapLayer.Surface, new Vector2Int(3, 10)).EntitySO.ID);
                EntitiesHandler.Instance.AddEntity(new EntityRepresentation(new Vector2Int(3, 9), Vector2Int.one, (int)EntityID.TriggerButton, MapLayer.Surface, false, new List<int> { 1 }));
                Assert.True(EntitiesHandler.Instance.SurfaceLayerEntities.ContainsKey(new Vector2Int(3, 9)));
                // Removed, its object leaves the scene.
                Entity button = EntitiesHandler.Instance.SurfaceLayerEntities[new Vector2Int(3, 9)];
                EntitiesHandler.Instance.RemoveEntity(MapLayer.Surface, new Vector2Int(3, 9));
                // Unity destroys objects at the end of a frame, so one frame has to pass before
                // the removed button compares equal to null.
                Program.Play(new[] { "frames 1" });
                Assert.True(button == null);
            }
            finally
            {
                PlayerPrefs.SetInt("CurrentLevelID", 0);
            }
        }
    }
}
