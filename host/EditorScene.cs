/*
 * Builds the level-editor scene on top of the game scene. It retags the cameras and adds the
 * editor object with its input keys and a top-down camera. It also adds a toolbar of eleven tool
 * buttons wired into ToolKitGUIMapper by field name, plus the status widgets.
 */
using Main.CoreModule;
using Main.LevelEditor;
using Main.LevelEditor.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The level editor's scene: the game's scene at its intro, without touch input, with the editor over its
    /// level, the editor's camera looking down on the grid, and the editor's toolbar.
    /// </summary>
    internal static class EditorScene
    {
        public static void Build()
        {
            Scenes.Game(false);
            // Only the editor camera keeps the MainCamera tag, so Camera.main resolves to it
            // rather than to the game camera.
            SceneObjects.Find("Cameras/Main Camera").tag = "Untagged";
            GameObject editor = SceneObjects.Add("Editor", typeof(EntitiesHandler), typeof(LevelEditor), typeof(Main.LevelEditor.InputModule.InputProcessor));
            SceneObjects.Set(editor.GetComponent<Main.LevelEditor.InputModule.InputProcessor>(), "supportedKeyCodes", new System.Collections.Generic.List<KeyCode> { KeyCode.End, KeyCode.C, KeyCode.S, KeyCode.T });
            // Straight down on the grid's middle, ten rows in.
            GameObject camera = SceneObjects.Add("Editor/Camera", typeof(Camera), typeof(Main.LevelEditor.CameraController));
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0f, 20f, 10f);
            camera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);

            SceneObjects.Set(editor.GetComponent<LevelEditor>(), "view", SceneObjects.Add("Canvas/Editor/BaseView", typeof(BaseView)).GetComponent<BaseView>());
            ToolKitGUIMapper mapper = SceneObjects.Add("Canvas/Editor/Toolbar", typeof(ToolKitGUIMapper)).GetComponent<ToolKitGUIMapper>();
            // Each name must match a ToolKitGUIMapper field once its first letter is lowered and
            // "Button" appended. These are exactly the eleven that Awake binds.
            string[] tools = { "TriggerButton", "FinishLine", "Flamethrower", "DippingPoolHalf", "SpikesGate", "ToppingDispenser", "TextureBombSpawner", "Spike", "SpikesRotator", "SpikesSlider", "SauceDispenser" };
            for (int i = 0; i < tools.Length; i++)
            {
                GameObject button = SceneObjects.Add("Canvas/Editor/Toolbar/" + tools[i], typeof(Image), typeof(Button), typeof(ToolSelectionButton));
                // Buttons 92 wide and placed every 98 leave 6-unit gaps: index 0 sits at x 50 and
                // index 10 at 1030, all at y 1880.
                button.GetComponent<RectTransform>().position = new Vector3(50f + 98f * i, 1880f, 0f);
                button.GetComponent<RectTransform>().sizeDelta = new Vector2(92f, 60f);
                button.GetComponent<Button>().onClick.AddListener(button.GetComponent<ToolSelectionButton>().OnClick);
                // For "SpikesGate" this writes the field spikesGateButton.
                SceneObjects.Set(mapper, char.ToLower(tools[i][0]) + tools[i].Substring(1) + "Button", button.GetComponent<ToolSelectionButton>());
            }
            SceneObjects.Add("Canvas/Editor/ToolSelected", typeof(TextMeshProUGUI), typeof(ToolSelected));
            SceneObjects.Add("Canvas/Editor/LevelLoaded", typeof(TextMeshProUGUI), typeof(LevelLoaded));
            SceneObjects.Add("Canvas/Editor/Ruler", typeof(Ruler));
        }
    }
}
