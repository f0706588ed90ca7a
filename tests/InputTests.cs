/*
 * Checks that the input processor the scene picks follows the GAME_PLATFORM variable, and what it
 * reports for a drag. Start sets the variable only while the scene loads, then clears it, so the
 * processor is chosen at load time and no other test inherits the platform. Play subscribes the
 * touches recorder to ScreenTouch only for its own script lines. Because xUnit builds a new class
 * instance for each test, touches holds only this test's touch starts.
 */
using System;
using System.Collections.Generic;
using Host;
using Main.InputModule;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class InputTests
    {
        private readonly List<Vector2> touches = new List<Vector2>();

        private void Start(string platform)
        {
            Environment.SetEnvironmentVariable("GAME_PLATFORM", platform);
            Scenes.Register();
            SceneManager.LoadScene("Game");
            Environment.SetEnvironmentVariable("GAME_PLATFORM", null);
            Program.Play(new[] { "frames 1" });
        }

        private void Play(params string[] lines)
        {
            Action<Vector2> onTouch = touches.Add;
            InputProcessor.ScreenTouch += onTouch;
            Program.Play(lines);
            InputProcessor.ScreenTouch -= onTouch;
        }

        [Fact]
        public void FingerDragIsTrackedUntilItLiftsAndATouchOnTheMenuIsIgnored()
        {
            Start("Android");
            Assert.NotNull(SceneObjects.Find("Input").GetComponent<MobileInputProcessor>());
            Play("touch 500 900", "frames 1", "move 560 900", "frames 1");
            // One ScreenTouch is raised at the moment of touching, and none for the move.
            Assert.Equal(new[] { new Vector2(500f, 900f) }, touches);
            Assert.True(InputProcessor.TouchData.IsActive);
            // The total delta is the whole 500 to 560 move, while the frame delta reports 30.
            Assert.Equal(new Vector2(60f, 0f), InputProcessor.TouchData.TotalDelta);
            Assert.Equal(new Vector2(30f, 0f), InputProcessor.TouchData.FrameDelta);
            Play("release", "frames 1", "frames 1");
            Assert.False(InputProcessor.TouchData.IsActive);

            // The image is added over the point about to be touched, at 150, 120, so that touch
            // falls on it.
            Image button = SceneObjects.Add("Canvas/Button", typeof(Image)).GetComponent<Image>();
            button.rectTransform.position = new Vector3(100f, 100f);
            button.rectTransform.sizeDelta = new Vector2(200f, 100f);
            Play("touch 150 120", "frames 1", "move 190 120", "frames 1");
            // The touch on the image raises no ScreenTouch, and no drag starts.
            Assert.Single(touches);
            Assert.False(InputProcessor.TouchData.IsActive);
            Play("release", "frames 1");
        }

        [Fact]
        public void MouseDragDoesWhatAFingerDoesOffMobile()
        {
            Start("WindowsPlayer");
            Assert.NotNull(SceneObjects.Find("Input").GetComponent<StandaloneInputProcessor>());
            // Off mobile, a drag with mouse button 0 starts the same way a finger touch does.
            Play("mouse 0 down 300 400", "frames 1", "move 300 480", "frames 1");
            Assert.Equal(new[] { new Vector2(300f, 400f) }, touches);
            Assert.Equal(new Vector2(0f, 80f), InputProcessor.TouchData.TotalDelta);
            Play("mouse 0 up 300 480", "frames 1");
            Assert.False(InputProcessor.TouchData.IsActive);
        }
    }
}
