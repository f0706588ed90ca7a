/*
 * Plays levels of the Game scene in-process to check what the stations along the track do to the
 * popsicle stack. This covers sauces, fillings, toppings, freezing, ice-cream cones, juice levels,
 * melting and reviving, and the GameHook base that forwards popsicle events. PlayLevel picks the
 * level through PlayerPrefs, loads the scene, starts the run with a touch and release, and then
 * runs the given checks. It always makes the first level current again afterwards. Static Popsicle
 * events are subscribed per test and an asset is sped up for one test; both outlive the test, so
 * both are undone in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using Main.CoreModule;
using Main.Gameplay.VisualSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class StationTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so this list starts empty every
        /// time; only the sauce test fills it.
        /// </summary>
        private readonly List<string> changes = new List<string>();

        /// <summary>A level (the second, whose stations the popsicles pass, or another) started; the first level is current again after the test.</summary>
        private static void PlayLevel(int level, Action test)
        {
            // The level index is zero-based: 1 is the second level, and 3 is the fourth, whose
            // file is Level04.json.
            PlayerPrefs.SetInt("CurrentLevelID", level);
            try
            {
                Scenes.Register();
                SceneManager.LoadScene("Game");
                // The 70 frames let the scene settle before the touch at screen point 540,900 and
                // its release start the run.
                Program.Play(new[] { "frames 70", "touch 540 900", "frames 1", "release" });
                test();
            }
            finally
            {
                PlayerPrefs.SetInt("CurrentLevelID", 0);
            }
        }

        /// <summary>
        /// GetComponentsInChildren without its includeInactive flag skips inactive objects, so only
        /// popsicles active under Player/Content are returned.
        /// </summary>
        private static Popsicle[] Stack() => SceneObjects.Find("Player/Content").GetComponentsInChildren<Popsicle>();

        [Fact]
        public void EachStationChangesThePopsiclesThatPassIt()
        {
            Action<Popsicle> onSauce = popsicle => changes.Add("sauce " + popsicle.Sauce);
            Popsicle.OnSauceAdded += onSauce;
            try
            {
                PlayLevel(1, () => {
                float largestBody = 0f;
                // The 400 single frames carry the run past the stations. Reading the body scale on
                // each frame catches a brief overshoot that one read at the end would miss.
                for (int frame = 0; frame < 400; frame++)
                {
                    Program.Play(new[] { "frames 1" });
                    largestBody = Math.Max(largestBody, SceneObjects.Find("Player/Content").transform.localScale.x);
                }
                Popsicle[] stack = Stack();
                Assert.Equal(2, stack.Length);
                Assert.All(stack, popsicle =>
                {
                    Assert.Single(popsicle.Colors);
                    Assert.Equal(FrozenYogurt.Berries, popsicle.FrozenYogurt);
                    Assert.Equal(Topping.Sprinkles, popsicle.Topping);
                    Assert.Equal(Fruit.Kiwi, popsicle.Fruit);
                    Assert.NotNull(popsicle.Ornament);
                    Assert.Equal("Dots", popsicle.BombTexture.name);
                    Assert.True(popsicle.IsFrozen);
                    Assert.Equal(Sauce.DarkChocolate, popsicle.Sauce);
                });
                // Both popsicles took caramel first and dark chocolate later, and they keep the
                // later sauce, as the per-popsicle Sauce checks show.
                Assert.Equal(new[] { "sauce Caramel", "sauce Caramel", "sauce DarkChocolate", "sauce DarkChocolate" }, changes);
                // The juice tutorial level grows the fill of the dispenser's colour; the cone went to the ice-cream dispenser, filled.
                Assert.Equal("(2.00, 2.00, 2.00)", stack[0].GetComponentsInChildren<Filler>().Single(filler => filler.ColorID == 0).transform.localScale.ToString());
                Assert.Same(SceneObjects.Find("Level/IceCreamDispenser(Clone)").GetComponent<IceCreamDispenser>(), SceneObjects.Find("Level/IceCreamDispenser(Clone)/Cone/IceCreamCone 0").GetComponent<Cone>().IceCream);
                // The freezer swapped the runner, which popped out with a spring past its size.
                Assert.Equal(16, SceneObjects.Find("Player").layer);
                // The lower bound shows the runner grew past its usual scale, and the upper bound
                // shows it stayed within a spring's bounce.
                Assert.InRange(largestBody, 1.05f, 1.3f);
                });
            }
            finally
            {
                Popsicle.OnSauceAdded -= onSauce;
            }
        }

        [Fact]
        public void OnTheIceCreamTutorialLevelTheDispenserFillsTheConeWithTheScoopOfItsColour()
        {
            // An edited fourth level: a cone, then an ice-cream dispenser.
            string edited = System.IO.Path.Combine(Application.persistentDataPath, "Levels", "Level04.json");
            // The edited level is copied into the persistent Levels folder, overwriting any copy
            // already there, and it is deleted in finally whether or not the level played.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(edited));
            System.IO.File.Copy(HostProcess.Input("ice-cream-level.json"), edited, true);
            try
            {
                PlayLevel(3, () => Program.Play(new[] { "frames 120" }));
            }
            finally
            {
                System.IO.File.Delete(edited);
            }
            // These checks run after PlayLevel has returned. The scene stays loaded; only the
            // current-level preference is back at the first level.
            IceCreamDispenser dispenser = SceneObjects.Find("Level/IceCreamDispenser(Clone)").GetComponent<IceCreamDispenser>();
            Cone cone = dispenser.GetComponentInChildren<Cone>();
            Assert.Same(dispenser, cone.IceCream);
            // The cone sits in the dispenser's holder, a quarter before it.
            Assert.Equal(dispenser.transform.position + new Vector3(0f, 0f, -0.25f), cone.transform.position);
            Assert.InRange(cone.Canvas.First().localScale.x, 10f, 11f);
            Assert.Equal(Vector3.zero, cone.Canvas.Last().localScale);
        }

        [Fact]
        public void JuiceSettlesLevelAndAMeltEndsOrIsStoppedByARevive()
        {
            PlayLevel(1, () => {
            Program.Play(new[] { "frames 150" });
            Popsicle[] stack = Stack();
            List<float> juice = stack[0].JuiceLevel;
            // The last two juice levels must add up to 1 within a thousandth: 0.4 and 0.6 pass,
            // while 0.4 and 0.5 do not.
            Assert.InRange(juice[juice.Count - 2] - 1 + juice[juice.Count - 1], -0.001f, 0.001f);

            // The count is read once the melt has had 200 frames and again 10 frames later; an
            // unchanged count shows the melt has ended and stopped adding levels.
            Popsicle.OnMelted(stack[0]);
            Program.Play(new[] { "frames 200" });
            int melted = stack[0].JuiceLevel.Count;
            Program.Play(new[] { "frames 10" });
            Assert.Equal(melted, stack[0].JuiceLevel.Count);

            Popsicle.OnMelted(stack[1]);
            Program.Play(new[] { "frames 10" });
            // The revive comes 10 frames into the second popsicle's melt and must stop its juice
            // list at once, so the count taken right after it still holds 10 frames later.
            Popsicle.OnRevived(stack[1]);
            int revived = stack[1].JuiceLevel.Count;
            Program.Play(new[] { "frames 10" });
            Assert.Equal(revived, stack[1].JuiceLevel.Count);
            });
        }

        [Fact]
        public void AToppingShowsOnThePopsicleOnceItsClipHasPlayed()
        {
            AnimationSprite clip = null;
            float rate = 0f;
            Popsicle topped = null;
            // The ??= operator keeps the first popsicle to receive a topping, so later toppings on
            // another popsicle do not move the target.
            Action<Popsicle> onTopping = popsicle => topped ??= popsicle;
            Popsicle.OnToppingAdded += onTopping;
            try
            {
                PlayLevel(1, () =>
                {
                    // The topping pieces play their one-second clip at 30 frames a second.
                    clip = Resources.Load<GameObject>("ToppingStack").GetComponent<PopsicleToppingStack>().Toppings[ToppingMaterialType.MESH].AnimationSprite;
                    rate = clip.rate;
                    // The clip is a loaded asset shared across scene loads, so its rate is saved
                    // here and put back in finally. The null check covers a failure before the
                    // clip was found.
                    clip.rate = 30f;
                    // Frames are stepped one at a time, so the 90 frames that follow are counted
                    // from the topping itself.
                    while (topped == null)
                    {
                        Program.Play(new[] { "frames 1" });
                    }
                    Program.Play(new[] { "frames 90" });
                    Assert.Equal(1f, topped.MeshRenderer.materials[0].GetFloat("VFXAmp"));
                });
            }
            finally
            {
                Popsicle.OnToppingAdded -= onTopping;
                if (clip != null)
                {
                    clip.rate = rate;
                }
            }
        }

        /// <summary>
        /// A GameHook subclass whose only override counts juice fills, which gives a number to
        /// compare before and after the component is disabled.
        /// </summary>
        private class JuiceCounter : GameHook
        {
            public int Count;

            protected override void OnPopsicleFilledWithJuice(Popsicle popsicle) => Count++;
        }

        [Fact]
        public void GameHookHearsThePopsiclesWhileEnabled()
        {
            PlayLevel(1, () =>
            {
                JuiceCounter hook = new GameObject("Hook").AddComponent<JuiceCounter>();
                Program.Play(new[] { "frames 90" });
                Assert.Equal(2, hook.Count);
                hook.enabled = false;
                // Raising the juice event by hand after disabling must leave the count at 2, which
                // shows a disabled hook is not called.
                Popsicle.OnJuiceAdded(Stack()[0]);
                Assert.Equal(2, hook.Count);
            });
        }

        [Fact]
        public void HalfFreezerDropsTheRunnerAtItsAnchorAndSlidesItBackToWhereItWas()
        {
            Scenes.Register();
            SceneManager.LoadScene("Game");
            Program.Play(new[] { "frames 70" });
            Transform player = SceneObjects.Find("Player").transform;
            // The half freezer is spawned 2.5 to the left of the player and 0.5 behind it, under
            // Level. No touch has started the run, so any move of the player comes from the
            // freezer.
            UnityEngine.Object.Instantiate(EntitySO.ByID((int)EntityID.FreezerHalf).Prefab, player.position + new Vector3(-2.5f, 0f, -0.5f), Quaternion.identity, SceneObjects.Find("Level").transform);
            Program.Play(new[] { "frames 5" });
            // Positions are compared through Vector3's rounded text form, so tiny float drift does
            // not fail the match. The anchor equals the bare offset because the player starts at
            // the origin, as the final check against zero confirms.
            Assert.Equal(new Vector3(-2.5f, 0f, -0.5f).ToString(), player.position.ToString());
            Program.Play(new[] { "frames 40" });
            Assert.Equal(Vector3.zero.ToString(), player.position.ToString());
        }
    }
}
