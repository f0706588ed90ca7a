/*
 * Builds in code the objects that the game's scenes and prefabs would hold, and prints the game's
 * events to the console as they happen. Register runs once. It maps the "Game" and "LevelEditor"
 * scene names to builders, subscribes a printer to each event, builds the prefab set, and then
 * registers the resources and settings that look those prefabs up by path. Game lays out a scene's
 * hierarchy path by path with SceneObjects.Add and then fills each component's fields by name with
 * SceneObjects.Set. The screen builders it calls run in an order that later steps rely on, and the
 * helpers at the end make the shared pieces: surface entities, pickups, dispensers, consent
 * toggles and localized labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using EPOOutline;
using LionStudios.Localization;
using LionStudios.Suite.Core;
using LionStudios.Suite.GDPR;
using Main;
using Main.AudioModule;
using Main.CoreModule;
using Main.InputModule;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;

namespace Host
{
    /// <summary>The scenes the code loads and the assets it finds, built as their files would make them.</summary>
    public static class Scenes
    {
        /// <summary>
        /// Guards Register against repeat calls. The flag is set before any work is done, so a
        /// second call returns at once even if the first one threw partway through.
        /// </summary>
        private static bool registered;

        public static void Register()
        {
            if (registered)
            {
                return;
            }
            registered = true;
            // The builders run when a scene is loaded, not now. "Game" is the game with touch
            // input, and "LevelEditor" is built by EditorScene.
            SceneManager.Register("Game", () => SceneObjects.Build(Game));
            SceneManager.Register("LevelEditor", () => SceneObjects.Build(EditorScene.Build));
            // What the game's state machines go through and what the player collects, printed as it happens.
            GameController.StateUpdated += state => Console.WriteLine("Game state: " + state);
            // The position is read from Player.Instance when the event fires, so it shows where
            // the runner was at each change of state.
            Player.StateUpdated += state => Console.WriteLine($"Player state: {state} at {Player.Instance.transform.position}");
            CollectableMold.Collected += mold => Console.WriteLine("Collected: mold " + mold.PopsicleID);
            CollectableIceCreamCone.Collected += rank => Console.WriteLine("Collected: ice-cream cone " + rank);
            CollectableFrozenYogurt.Collected += frozenYogurt => Console.WriteLine("Collected: frozen yogurt " + frozenYogurt);
            PowerUpDispenser.PowerUpCollected += powerUp => Console.WriteLine("Collected: power-up " + powerUp);
            // For example, a popsicle whose setting is worth 10, sold at x2, prints "worth 10 at
            // x2". The multiplier is printed as given, not multiplied in.
            Player.PopsicleSold += (popsicle, multiplier) => Console.WriteLine($"Sold: a popsicle worth {popsicle.Setting.Money} at x{multiplier}");
            Main.LevelEditor.LevelEditor.ToolSelected += tool => Console.WriteLine("Editor: tool " + tool.Name);
            Main.LevelEditor.InputModule.InputProcessor.Undo += () => Console.WriteLine("Editor: undo");
            Main.LevelEditor.InputModule.InputProcessor.Redo += () => Console.WriteLine("Editor: redo");
            // Every editor action is followed by the whole surface layer as Editor prints it, so a
            // script can check the grid after each edit.
            Main.LevelEditor.EditorAction.ActionPerformed += action => Console.WriteLine("Editor: " + action.GetType().Name + Editor());
            // The step index is printed 1-based, together with the money earned so far read from
            // MoneyTracker.
            Player.FinishLineStepCleared += step => Console.WriteLine($"Finish line: step {step + 1} cleared, {MoneyTracker.Instance.MoneyEarned} earned");
            // A transaction prints either the ad or its coin cost, followed by the balance read
            // from ItemManager when the event fires.
            Main.UIModule.Upgrades.UpgradePurchased += transaction => Console.WriteLine($"Upgrade: {transaction.UpgradeType} bought " + (transaction.RVWatched ? "with an ad" : $"for {transaction.CoinsCost} coins") + $", balance {ItemManager.Instance.GetMoney()}");
            Main.UIModule.Store.Open += () => Console.WriteLine("Store: open");
            // On close, the popsicle and the hand now in use are read from ItemManager, showing
            // what the store visit left selected.
            Main.UIModule.Store.Close += () => Console.WriteLine($"Store: closed, using popsicle {ItemManager.Instance.GetActiveItem(ItemType.Popsicle)} and hand {ItemManager.Instance.GetActiveItem(ItemType.Hand)}");
            Main.UIModule.Store.PopsicleSelected += id => Console.WriteLine("Store: popsicle " + id + " selected");
            Main.UIModule.Store.HandSelected += id => Console.WriteLine("Store: hand " + id + " selected");
            Main.UIModule.Store.RandomItemUnlockedWithCoins += item => Console.WriteLine($"Store: {item.ItemType} {item.Value} unlocked with coins, balance {ItemManager.Instance.GetMoney()}");
            Main.UIModule.Store.RandomItemUnlockedWithRV += item => Console.WriteLine($"Store: {item.ItemType} {item.Value} unlocked with the ad button");
            GoldLevelTV.Clicked += () => Console.WriteLine("Gold level TV: clicked");
            LevelMapper.LevelUnpacked += () => Console.WriteLine($"Level unpacked: {AppController.LoadedLevelType}");
            Main.UIModule.Fail.ReviveClaimed += () => Console.WriteLine("Fail: revive claimed");
            Main.UIModule.Fail.ReviveSkipped += () => Console.WriteLine("Fail: revive skipped");
            Main.UIModule.Fail.Retry += () => Console.WriteLine("Fail: retry");
            Main.UIModule.MoneyTransfer.TransferComplete += value => Console.WriteLine($"Money: {value} transferred, balance {ItemManager.Instance.GetMoney()}");
            // The layer count printed is JuiceLevel's count minus one, so a list with three
            // entries prints "layers 2".
            Popsicle.OnJuiceAdded += popsicle => PrintPopsicle(popsicle, $"juice (layers {popsicle.JuiceLevel.Count - 1})");
            Popsicle.OnFreezed += popsicle => PrintPopsicle(popsicle, "frozen");
            Popsicle.OnFruitAdded += popsicle => PrintPopsicle(popsicle, "fruit " + popsicle.Fruit);
            Popsicle.OnToppingAdded += popsicle => PrintPopsicle(popsicle, "topping " + popsicle.Topping);
            Popsicle.OnSauceAdded += popsicle => PrintPopsicle(popsicle, "sauce " + popsicle.Sauce);
            Popsicle.OnOrnamentInserted += (popsicle, ornament) => PrintPopsicle(popsicle, "ornament");
            Popsicle.OnBombTextureAdded += (popsicle, texture) => PrintPopsicle(popsicle, "texture " + texture.name);
            // The prefabs must exist before anything below runs, because the consent settings and
            // every entity resource find their prefab by a path under "Prefabs/".
            SceneObjects.BuildAssets(Prefabs);
            // The consent settings are registered under their type's name and point at the
            // BaseGDPR on the dialog prefab that Prefabs builds, with an empty font and an empty
            // link list.
            Resources.Register(nameof(GDPRSettings), new GDPRSettings
            {
                gdprPrefab = SceneObjects.Find("Prefabs/GDPR").GetComponent<BaseGDPR>(),
                font = new Font(),
                privacyLinks = new List<string>(),
            });
            // The suite's settings asset: the consent dialog's look and links; the ad and attribution plug-ins keep their defaults.
            LionStudiosSuite.Settings.Add(new BribeNor.BribeNorSettings
            {
                appName = "Popsicle Runner",
                fontScale = 1f,
                titleFontColor = new Color(0.1f, 0.1f, 0.1f),
                baseFontColor = new Color(0.3f, 0.3f, 0.3f),
                secondaryColor = new Color(0.2f, 0.6f, 1f),
                backgroundColor = Color.white,
                _privacyLinks = new[] { new BribeNor.privacyLinksClass { privacyLink = "https://privacy.example/privacy-policy" } },
            });
            // Stations and Mechanisms add their own assets at this point: after the consent
            // dialog's settings and before the ad and attribution settings.
            Stations.Assets();
            Mechanisms.Assets();
            LionStudiosSuite.Settings.Add(new MAXHandler().GetSettings());
            LionStudiosSuite.Settings.Add(new LionAdjustSdk().GetSettings());
            // One resource is made per EntityID value. Each value needs a prefab at
            // "Prefabs/<name>" carrying an Entity, whose GridSize becomes the footprint; every
            // entity gets the same offset.
            foreach (EntityID id in Enum.GetValues<EntityID>())
            {
                GameObject prefab = SceneObjects.Find("Prefabs/" + id);
                // The ID is the enum's integer value, so the resource path and the ID come from
                // the same member.
                Resources.Register("Entities/" + id, new EntitySO { ID = (int)id, footprint = prefab.GetComponent<Entity>().GridSize, Prefab = prefab, offset = new Vector3Int(-2, 0, 0) });
            }
        }

        private static void Game()
        {
            // The "Game" scene always takes touch input; only the editor's ground is built without
            // it.
            Game(true);
        }

        /// <summary>The game's scene; without touch input, it is the level editor's ground.</summary>
        internal static void Game(bool touchInput)
        {
            // The app's objects keep themselves across loads (DontDestroyOnLoad), as if from a start scene: made on the first load only.
            if (UnityEngine.Object.FindObjectOfType<AppController>() == null)
            {
                // The App object carries the controller, transitions, splash and analytics
                // handler. Its own canvas holds the fade overlay and the splash image, and both
                // start inactive.
                SceneObjects.Add("App", typeof(AppController), typeof(TransitionsHandler), typeof(Splash), typeof(LionAnalyticsHandler));
                SceneObjects.Add("App/Canvas", typeof(Canvas));
                Image overlay = SceneObjects.Add("App/Canvas/Overlay", typeof(Image)).GetComponent<Image>();
                // The overlay starts as fully transparent black, as well as inactive.
                overlay.color = new Color(0f, 0f, 0f, 0f);
                overlay.gameObject.SetActive(false);
                // TransitionsHandler and Splash are found again through the "App" path to fill
                // their fields, because Add returned only the object made last.
                SceneObjects.Set(SceneObjects.Find("App").GetComponent<TransitionsHandler>(), "overlay", overlay);
                SceneObjects.Set(SceneObjects.Find("App").GetComponent<Splash>(), "content", SceneObjects.Add("App/Canvas/Splash", typeof(Image)));
                SceneObjects.Find("App/Canvas/Splash").SetActive(false);

                // Strings gets English and French as its available languages, and French is also
                // put in its capslockBlackList.
                Strings strings = SceneObjects.Add("Strings", typeof(Strings)).GetComponent<Strings>();
                SceneObjects.Set(strings, "availableLanguages", new List<SystemLanguage> { SystemLanguage.English, SystemLanguage.French });
                SceneObjects.Set(strings, "capslockBlackList", new List<SystemLanguage> { SystemLanguage.French });
            }
            // Everything from here on is built again on every load of the scene.
            SceneObjects.Add("Game", typeof(GameController));
            // The store's free reward comes every ten minutes.
            SceneObjects.Set(SceneObjects.Add("TimedReward", typeof(TimedReward)).GetComponent<TimedReward>(), "rewardTimerInSeconds", 600);
            SceneObjects.Add("GDPRHelper", typeof(GDPRHelper));
            SceneObjects.Add("Audio", typeof(AudioPlayer));
            SceneObjects.Add("PlayerPool", typeof(PlayerPool));
            // The VFX updater's vfxTransform is its own object's transform.
            GameObject vfx = SceneObjects.Add("PopsicleVFX", typeof(PopsicleVFXUpdater));
            SceneObjects.Set(vfx.GetComponent<PopsicleVFXUpdater>(), "vfxTransform", vfx.transform);
            // The mold mesh provider gets two named blank meshes; the second one carries a
            // rotation of 90.
            SceneObjects.Set(SceneObjects.Add("MoldMeshProvider", typeof(MoldMeshProvider)).GetComponent<MoldMeshProvider>(), "meshes", new List<MoldMeshProvider.MoldMesh>
            {
                new MoldMeshProvider.MoldMesh { mesh = new Mesh { name = "Mold A" }, rotation = 0f },
                new MoldMeshProvider.MoldMesh { mesh = new Mesh { name = "Mold B" }, rotation = 90f },
            });
            SceneObjects.Add("EventSystem", typeof(EventSystem));
            // Without the input initializer, the scene takes no touch input, which is how
            // Game(false) serves as the level editor's ground.
            if (touchInput)
            {
                SceneObjects.Add("Input", typeof(InputProcessorInitializer));
            }
            // One object carries the level's layout, mapper, manager, distributor, magnet pull
            // handler and money tracker, so they all share a GameObject and a transform.
            SceneObjects.Add("Level", typeof(Level), typeof(LevelMapper), typeof(LevelManager), typeof(PopsiclesDistributor), typeof(MagnetPullHandler), typeof(MoneyTracker));
            SceneObjects.Add("GhostRunway", typeof(RevivalGhostRunway));
            SceneObjects.Add("Path", typeof(RunwayManager)).transform.localPosition = new Vector3(0f, 0f, 2f);

            // The runner: the stack's content and the hand; the cameras follow it.
            GameObject player = SceneObjects.Add("Player", typeof(Player), typeof(PlayerController), typeof(BoxCollider));
            // Content is created as the Player's child, and the same object is then found again by
            // path for PlayerController's bodyContent.
            SceneObjects.Set(player.GetComponent<Player>(), "content", SceneObjects.Add("Player/Content").transform);
            // The runner's own box, on the layer freezers swap (12); its body is the stack.
            player.layer = 12;
            player.GetComponent<BoxCollider>().center = new Vector3(0f, 0.5f, 0f);
            SceneObjects.Set(player.GetComponent<PlayerController>(), "bodyContent", SceneObjects.Find("Player/Content"));
            // The hand, on the player layer (13) that flamethrowers burn, and the shield around the player.
            SceneObjects.Add("Player/Hand", typeof(Hand), typeof(Animator), typeof(SkinnedMeshRenderer), typeof(BoxCollider)).layer = 13;
            SceneObjects.Set(player.GetComponent<Player>(), "shield", SceneObjects.Add("Player/Shield", typeof(Shield), typeof(MeshRenderer)).GetComponent<Shield>());
            // The shield starts at zero scale, so it has no visible size until something scales it
            // up.
            SceneObjects.Find("Player/Shield").transform.localScale = Vector3.zero;
            // The stack's box on layer 3, which pickups and stations react to; above it, where pickups fly to.
            GameObject stack = SceneObjects.Add("Player/Stack", typeof(Stack), typeof(BoxCollider));
            stack.layer = 3;
            // The stack's box is centred one unit ahead of the runner's box; both sit half a unit
            // up.
            stack.GetComponent<BoxCollider>().center = new Vector3(0f, 0.5f, 1f);
            // The three flying-pickup containers all sit three units above the player, one for
            // each kind of pickup.
            SceneObjects.Add("Player/MoldTarget", typeof(MoldFlyingToPlayerFlyingContainer)).transform.localPosition = new Vector3(0f, 3f, 0f);
            SceneObjects.Add("Player/ConeTarget", typeof(ConeFlyingToPlayerFlyingContainer)).transform.localPosition = new Vector3(0f, 3f, 0f);
            SceneObjects.Add("Player/FrozenYogurtTarget", typeof(FrozenYogurtFlyingToPlayerFlyingContainer)).transform.localPosition = new Vector3(0f, 3f, 0f);
            // The camera controller gets the main camera and its outliner, the base virtual
            // camera, the end-of-level virtual camera and the offset it uses at the finish line.
            GameObject cameras = SceneObjects.Add("Cameras", typeof(CameraController));
            GameObject mainCamera = SceneObjects.Add("Cameras/Main Camera", typeof(Camera), typeof(CinemachineBrain), typeof(Outliner));
            // The tag lets lookups of the main camera by tag find this camera.
            mainCamera.tag = "MainCamera";
            SceneObjects.Set(cameras.GetComponent<CameraController>(), "camera", mainCamera.GetComponent<Camera>());
            SceneObjects.Set(cameras.GetComponent<CameraController>(), "outliner", mainCamera.GetComponent<Outliner>());
            SceneObjects.Set(cameras.GetComponent<CameraController>(), "baseVirtualCam", SceneObjects.Add("Cameras/Base", typeof(CinemachineVirtualCamera)).GetComponent<CinemachineVirtualCamera>());
            CinemachineVirtualCamera eol = SceneObjects.Add("Cameras/End Of Level", typeof(CinemachineVirtualCamera)).GetComponent<CinemachineVirtualCamera>();
            // The end-of-level virtual camera is given priority 5 before the controller receives
            // it.
            eol.Priority = 5;
            SceneObjects.Set(cameras.GetComponent<CameraController>(), "eolVirtualCam", eol);
            SceneObjects.Set(cameras.GetComponent<CameraController>(), "finishLineOffset", new Vector3(0f, 6f, -8f));
            // The environment holds the sky and text-outline colours for both normal and gold
            // levels, the physics step rate and gravity, and the list of level colours.
            GameObject environment = SceneObjects.Add("Environment", typeof(FogSetup), typeof(PhysicsTimeStep), typeof(LevelInfo));
            SceneObjects.Set(environment.GetComponent<FogSetup>(), "skyTopColor", new Color(0.4f, 0.7f, 1f));
            SceneObjects.Set(environment.GetComponent<FogSetup>(), "skyBottomColor", new Color(0.9f, 0.95f, 1f));
            SceneObjects.Set(environment.GetComponent<FogSetup>(), "goldSkyTopColor", new Color(1f, 0.75f, 0.2f));
            SceneObjects.Set(environment.GetComponent<FogSetup>(), "goldSkyBottomColor", new Color(1f, 0.95f, 0.7f));
            SceneObjects.Set(environment.GetComponent<FogSetup>(), "mainTextOutlineColor", new Color(0.1f, 0.2f, 0.5f));
            SceneObjects.Set(environment.GetComponent<FogSetup>(), "mainTextOutlineGoldLevelColor", new Color(0.5f, 0.3f, 0f));
            SceneObjects.Set(environment.GetComponent<PhysicsTimeStep>(), "stepsPerSecond", 60);
            SceneObjects.Set(environment.GetComponent<PhysicsTimeStep>(), "gravity", -20f);
            SceneObjects.Set(environment.GetComponent<LevelInfo>(), "levelColors", new List<Color> { new Color(1f, 0.4f, 0.6f), new Color(0.4f, 0.8f, 1f) });

            // This is the UI root: everything under "Canvas" prints without positions in the dump.
            SceneObjects.Add("Canvas", typeof(Canvas), typeof(CanvasScaler), typeof(Main.UIModule.CanvasScalerMatchModeEnforcer), typeof(Main.UIModule.MapCameraToCanvas));
            // The label's keyword is used as it stands; LocalizeText resolves it when it runs.
            Label("Canvas/Label", "Misc_Missing_Localization");
            SceneObjects.Set(SceneObjects.Add("Canvas/Level", typeof(Main.UIModule.Level)).GetComponent<Main.UIModule.Level>(), "textMesh",
                SceneObjects.Add("Canvas/Level/Text", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            SceneObjects.Add("Canvas/SlideToPlay", typeof(Image), typeof(Main.UIModule.SlideToPlay));
            // The screens build in this order because RVMeterScreen finds Canvas/MoneyTransfer,
            // which EndOfLevelScreens makes. EndOfLevelScreens in turn puts the multiplier label
            // under the Player built above.
            EndOfLevelScreens();
            OfflineEarningsScreen();
            FailScreen();
            RVMeterScreen();
            UpgradesScreen();
            // The store and settings screens are built by their own classes under the same canvas.
            StoreScreens.Build();
            SettingsScreens.Build();
            // The store-review prompt, kept across loads like the app's objects.
            if (UnityEngine.Object.FindObjectOfType<AppReview>() == null)
            {
                // On a reload the AppReview found above is reused, so only one exists.
                SceneObjects.Add("AppReview", typeof(AppReview));
            }
            // The bonus game's board with its exit button, not open.
            Main.UIModule.BonusGame.ExitBonusGame exit = SceneObjects.Add("Canvas/BonusGame", typeof(Main.UIModule.BonusGame.BonusWheelBoard), typeof(Main.UIModule.BonusGame.ExitBonusGame)).GetComponent<Main.UIModule.BonusGame.ExitBonusGame>();
            SceneObjects.Set(exit, "bonusBoard", exit.GetComponent<Main.UIModule.BonusGame.BonusWheelBoard>());
            // The exit button calls ExitBonusGame.Exit. The board and its exit share one object,
            // which is deactivated just after so that the bonus game starts closed.
            SceneObjects.Add("Canvas/BonusGame/Exit", typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(exit.Exit);
            exit.gameObject.SetActive(false);
            // The developer cheats (LeftControl with a key), kept across loads like the app's objects.
            if (UnityEngine.Object.FindObjectOfType<Main.DebugModule.Debugger>() == null)
            {
                Main.DebugModule.Debugger debugger = SceneObjects.Add("Debugger", typeof(Main.DebugModule.Debugger)).GetComponent<Main.DebugModule.Debugger>();
                // The debugger's info text starts hidden; its level text goes into the lvltxtmsh
                // field as it stands.
                SceneObjects.Add("Debugger/Info", typeof(TextMeshProUGUI)).SetActive(false);
                SceneObjects.Set(debugger, "lvltxtmsh", SceneObjects.Add("Debugger/Level", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            }
            GoldLevelTVOffer();
            // The level slider's fill is its own child image, so the dump shows its fill amount
            // under Canvas/LevelSlider/Fill.
            SceneObjects.Set(SceneObjects.Add("Canvas/LevelSlider", typeof(LevelSlider)).GetComponent<LevelSlider>(), "fill", SceneObjects.Add("Canvas/LevelSlider/Fill", typeof(Image)).GetComponent<Image>());
            GameObject gameUI = SceneObjects.Add("Canvas/GameUI", typeof(GameUI));
            // The BiteMe text starts hidden. The bottom bar message is a CanvasGroup whose text is
            // a child, so fading it fades the text.
            SceneObjects.Set(gameUI.GetComponent<GameUI>(), "biteMeText", SceneObjects.Add("Canvas/GameUI/BiteMe", typeof(Text)));
            SceneObjects.Find("Canvas/GameUI/BiteMe").SetActive(false);
            SceneObjects.Set(gameUI.GetComponent<GameUI>(), "bottomBarMessage", SceneObjects.Add("Canvas/GameUI/BottomBar", typeof(CanvasGroup)).GetComponent<CanvasGroup>());
            SceneObjects.Add("Canvas/GameUI/BottomBar/Text", typeof(Text));
        }

        private static void Prefabs()
        {
            // The runway tiles: blank art; the plain runway swaps to its gold materials on the gold level.
            foreach (System.Type tile in new[] { typeof(Runway), typeof(RunwayHalf), typeof(RunwayCenterHole), typeof(RunwayNarrowCenter), typeof(RunwayNarrowSide) })
            {
                // Every tile type becomes a 5 by 5 expandable entity on the runway layer, each
                // with a MeshRenderer.
                Entity entity = SceneObjects.Add("Prefabs/" + tile.Name, tile, typeof(MeshRenderer)).GetComponent<Entity>();
                SceneObjects.Set(entity, "mapLayer", MapLayer.Runway);
                SceneObjects.Set(entity, "isExpandable", true);
                SceneObjects.Set(entity, "gridSize", new Vector2Int(5, 5));
                // Only the centre-hole and narrow tiles get Center and TransitionOut child points;
                // the plain and half runways have neither.
                if (tile != typeof(Runway) && tile != typeof(RunwayHalf))
                {
                    SceneObjects.Set(entity, "centerTransform", SceneObjects.Add("Prefabs/" + tile.Name + "/Center").transform);
                    SceneObjects.Set(entity, "transitionOutTransform", SceneObjects.Add("Prefabs/" + tile.Name + "/TransitionOut").transform);
                }
            }
            // The pickups, each a trigger box on its cell, and what holds them.
            Pickup("Prefabs/CollectableMold", typeof(CollectableMold));
            Pickup("Prefabs/CollectableIceCreamCone", typeof(CollectableIceCreamCone));
            // The cone pickup holds two cone models as its children, listed in coneObjects in that
            // order.
            SceneObjects.Set(SceneObjects.Find("Prefabs/CollectableIceCreamCone").GetComponent<CollectableIceCreamCone>(), "coneObjects",
                new List<GameObject> { SceneObjects.Add("Prefabs/CollectableIceCreamCone/Cone 0"), SceneObjects.Add("Prefabs/CollectableIceCreamCone/Cone 1") });
            Pickup("Prefabs/CollectableFrozenYogurt", typeof(CollectableFrozenYogurt), typeof(MeshRenderer));
            // The yogurt's renderer is on the pickup object itself, not on a child.
            SceneObjects.Set(SceneObjects.Find("Prefabs/CollectableFrozenYogurt").GetComponent<CollectableFrozenYogurt>(), "meshRenderer",
                SceneObjects.Find("Prefabs/CollectableFrozenYogurt").GetComponent<MeshRenderer>());
            // A dispenser is built on Pickup, so it gets the same 1-cell surface entity and
            // trigger box.
            Dispenser("Prefabs/PowerUpDispenser");
            CollectableMoldsRotator rotator = Surface("Prefabs/CollectableMoldsRotator", typeof(CollectableMoldsRotator)).GetComponent<CollectableMoldsRotator>();
            SceneObjects.Set(rotator, "rotationSpeed", 90f);
            SceneObjects.Set(rotator, "contentTransform", SceneObjects.Add("Prefabs/CollectableMoldsRotator/Content").transform);
            // The rotator's content sits over the middle of its cell, two units up.
            SceneObjects.Find("Prefabs/CollectableMoldsRotator/Content").transform.localPosition = new Vector3(0.5f, 2f, 0.5f);
            List<Transform> rotatorMolds = new List<Transform>();
            MoldsTrack track = Surface("Prefabs/MoldsTrack", typeof(MoldsTrack)).GetComponent<MoldsTrack>();
            SceneObjects.Set(track, "speed", 3f);
            SceneObjects.Set(track, "moldsContainer", SceneObjects.Add("Prefabs/MoldsTrack/Molds").transform);
            // Four molds are made for each holder. On the rotator, all four share the local spot
            // (0, 1.5, 0); on the track, slot i sits at height 3i, giving 0, 3, 6 and 9.
            for (int i = 0; i < 4; i++)
            {
                rotatorMolds.Add(Pickup($"Prefabs/CollectableMoldsRotator/Content/Mold {i}", typeof(CollectableMold)).transform);
                rotatorMolds[i].localPosition = new Vector3(0f, 1.5f, 0f);
                Pickup($"Prefabs/MoldsTrack/Molds/Slot {i}/Mold", typeof(CollectableMold));
                SceneObjects.Find($"Prefabs/MoldsTrack/Molds/Slot {i}").transform.localPosition = new Vector3(0.5f, 3f * i, 0.5f);
            }
            // The rotator receives its mold list only after the loop has made all four.
            SceneObjects.Set(rotator, "molds", rotatorMolds);

            // Stations and Mechanisms add their prefabs after the pickups and before the runway's
            // gold remapper.
            Stations.Prefabs();
            Mechanisms.Prefabs();

            GameObject runway = SceneObjects.Find("Prefabs/Runway");
            // Only the plain runway gets the gold remapper, with a single material named "Gold"
            // and its own MeshRenderer.
            runway.AddComponent<GoldMaterialRemapper>();
            SceneObjects.Set(runway.GetComponent<GoldMaterialRemapper>(), "meshRenderer", runway.GetComponent<MeshRenderer>());
            SceneObjects.Set(runway.GetComponent<GoldMaterialRemapper>(), "materials", new List<Material> { new Material { name = "Gold" } });

            // The consent dialog.
            GameObject gdpr = SceneObjects.Add("Prefabs/GDPR", typeof(Canvas), typeof(BaseGDPR), typeof(GDPRView), typeof(GDPRLocalization), typeof(GDPRScreenTwoControl));
            // The dialog has a background, a vertical group with the title, body, two toggles,
            // links and accept button, and an empty horizontal group; both groups go to
            // GDPRScreenTwoControl.
            Image background = SceneObjects.Add("Prefabs/GDPR/Background", typeof(Image)).GetComponent<Image>();
            Text title = Label("Prefabs/GDPR/Vertical/Title", "GDPR_Title");
            Text body = Label("Prefabs/GDPR/Vertical/Body", "GDPR_Body");
            SceneObjects.Set(gdpr.GetComponent<GDPRLocalization>(), "availableLanguages", new List<SystemLanguage> { SystemLanguage.English, SystemLanguage.French });
            SceneObjects.Set(gdpr.GetComponent<GDPRScreenTwoControl>(), "_vertical", SceneObjects.Add("Prefabs/GDPR/Vertical", typeof(VerticalLayoutGroup)).GetComponent<VerticalLayoutGroup>());
            SceneObjects.Set(gdpr.GetComponent<GDPRScreenTwoControl>(), "_horizontal", SceneObjects.Add("Prefabs/GDPR/Horizontal", typeof(HorizontalLayoutGroup)).GetComponent<HorizontalLayoutGroup>());
            // Each toggle creates its own Label child, which the textList below finds by path, so
            // these two calls must come before it.
            SceneObjects.Set(gdpr.GetComponent<BaseGDPR>(), "adToggle", ConsentToggle("Prefabs/GDPR/Vertical/Ads", "GDPR_Ads"));
            SceneObjects.Set(gdpr.GetComponent<BaseGDPR>(), "analyticsToggle", ConsentToggle("Prefabs/GDPR/Vertical/Analytics", "GDPR_Analytics"));
            SceneObjects.Add("Prefabs/GDPR/Vertical/Links", typeof(PrivacyLinksView));
            Button accept = SceneObjects.Add("Prefabs/GDPR/Vertical/Accept", typeof(Image), typeof(Button)).GetComponent<Button>();
            // Accepting calls SetGDPRCompleted directly from the button.
            accept.onClick.AddListener(BribeNor.SetGDPRCompleted);

            // The view gets its image and text lists: the background, the accept button's image as
            // the secondary colour, no borders, the title, and the body and label texts.
            GDPRView view = gdpr.GetComponent<GDPRView>();
            SceneObjects.Set(view, "backgroundImageList", new List<Image> { background });
            SceneObjects.Set(view, "secondaryImageList", new List<Image> { accept.GetComponent<Image>() });
            SceneObjects.Set(view, "borderImageList", new List<Image>());
            SceneObjects.Set(view, "titleTextList", new List<Text> { title });
            SceneObjects.Set(view, "textList", new List<Text>
            {
                body,
                SceneObjects.Find("Prefabs/GDPR/Vertical/Ads/Label").GetComponent<Text>(),
                SceneObjects.Find("Prefabs/GDPR/Vertical/Analytics/Label").GetComponent<Text>(),
                Label("Prefabs/GDPR/Vertical/Accept/Label", "GDPR_Accept"),
            });
        }

        /// <summary>
        /// The HUD's sale and task labels and running total, the cash counter and the stacks that fly to it, and the
        /// level-cleared banner with its "tap to continue".
        /// </summary>
        private static void EndOfLevelScreens()
        {
            // Three sale labels, all hidden at the start, are placed against the root canvas's
            // RectTransform.
            Main.UIModule.PopsicleSold sold = SceneObjects.Add("Canvas/PopsicleSold", typeof(Main.UIModule.PopsicleSold)).GetComponent<Main.UIModule.PopsicleSold>();
            SceneObjects.Set(sold, "canvasRectTransform", SceneObjects.Find("Canvas").GetComponent<RectTransform>());
            SceneObjects.Set(sold, "textMeshes", Enumerable.Range(0, 3).Select(i => SceneObjects.Add($"Canvas/PopsicleSold/Label {i}", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>()).ToList());
            Enumerable.Range(0, 3).ToList().ForEach(i => SceneObjects.Find($"Canvas/PopsicleSold/Label {i}").SetActive(false));
            // The running total has a content object with a text child.
            Main.UIModule.PopsiclesSoldSum sum = SceneObjects.Add("Canvas/PopsiclesSoldSum", typeof(Main.UIModule.PopsiclesSoldSum)).GetComponent<Main.UIModule.PopsiclesSoldSum>();
            SceneObjects.Set(sum, "content", SceneObjects.Add("Canvas/PopsiclesSoldSum/Content"));
            SceneObjects.Set(sum, "textMesh", SceneObjects.Add("Canvas/PopsiclesSoldSum/Content/Text", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            // The task-money labels repeat the layout of the sale labels: three hidden labels
            // against the root canvas.
            Main.UIModule.MoneyForTasks tasks = SceneObjects.Add("Canvas/MoneyForTasks", typeof(Main.UIModule.MoneyForTasks)).GetComponent<Main.UIModule.MoneyForTasks>();
            SceneObjects.Set(tasks, "canvasRectTransform", SceneObjects.Find("Canvas").GetComponent<RectTransform>());
            SceneObjects.Set(tasks, "textMeshes", Enumerable.Range(0, 3).Select(i => SceneObjects.Add($"Canvas/MoneyForTasks/Label {i}", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>()).ToList());
            Enumerable.Range(0, 3).ToList().ForEach(i => SceneObjects.Find($"Canvas/MoneyForTasks/Label {i}").SetActive(false));
            // MoneyTransfer has an anchor and three stack images, made as Image objects and handed
            // over as RectTransforms.
            Main.UIModule.MoneyTransfer transfer = SceneObjects.Add("Canvas/MoneyTransfer", typeof(Main.UIModule.MoneyTransfer)).GetComponent<Main.UIModule.MoneyTransfer>();
            SceneObjects.Set(transfer, "localAnchor", SceneObjects.Add("Canvas/MoneyTransfer/Anchor", typeof(RectTransform)).GetComponent<RectTransform>());
            SceneObjects.Set(transfer, "stacks", Enumerable.Range(0, 3).Select(i => SceneObjects.Add($"Canvas/MoneyTransfer/Stack {i}", typeof(Image)).GetComponent<RectTransform>()).ToList());
            // The cash counter has content with an icon and a text; only the icon goes into a
            // field.
            Main.UIModule.Money money = SceneObjects.Add("Canvas/Money", typeof(Main.UIModule.Money)).GetComponent<Main.UIModule.Money>();
            SceneObjects.Set(money, "content", SceneObjects.Add("Canvas/Money/Content"));
            SceneObjects.Set(money, "iconTransform", SceneObjects.Add("Canvas/Money/Content/Icon", typeof(Image)).GetComponent<RectTransform>());
            SceneObjects.Add("Canvas/Money/Content/Text", typeof(TextMeshProUGUI));
            // The multiplier label is a world-space TextMeshPro under the Player, so it moves with
            // the runner and, being outside any Canvas, can print a position in the dump.
            SceneObjects.Add("Player/Multiplier", typeof(Main.UIModule.Multiplier));
            SceneObjects.Set(SceneObjects.Find("Player/Multiplier").GetComponent<Main.UIModule.Multiplier>(), "textMesh", SceneObjects.Add("Player/Multiplier/Label", typeof(TextMeshPro)).GetComponent<TextMeshPro>());

            Main.UIModule.LevelCleared cleared = SceneObjects.Add("Canvas/LevelCleared", typeof(Main.UIModule.LevelCleared)).GetComponent<Main.UIModule.LevelCleared>();
            // content and canvasGroup refer to the same object, so hiding it and fading it act on
            // one node.
            SceneObjects.Set(cleared, "content", SceneObjects.Add("Canvas/LevelCleared/Content", typeof(CanvasGroup)));
            SceneObjects.Set(cleared, "canvasGroup", SceneObjects.Find("Canvas/LevelCleared/Content").GetComponent<CanvasGroup>());
            SceneObjects.Set(cleared, "textMesh", SceneObjects.Add("Canvas/LevelCleared/Content/Title", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            SceneObjects.Set(cleared, "stamp", SceneObjects.Add("Canvas/LevelCleared/Content/Stamp", typeof(Image)).transform);
            // The tap prompt keeps its canvas group, text and scale animator on one object. Its
            // scale swings between 0.9 and 1.1 of normal at speed 200.
            Main.UIModule.TapToContinue tap = SceneObjects.Add("Canvas/TapToContinue", typeof(CanvasGroup), typeof(Main.UIModule.SineWaveScaleAnimator), typeof(TextMeshProUGUI), typeof(Main.UIModule.TapToContinue))
                .GetComponent<Main.UIModule.TapToContinue>();
            SceneObjects.Set(tap, "canvasGroup", tap.GetComponent<CanvasGroup>());
            SceneObjects.Set(tap, "textMesh", tap.GetComponent<TextMeshProUGUI>());
            SceneObjects.Set(tap, "scaleAnimator", tap.GetComponent<Main.UIModule.SineWaveScaleAnimator>());
            SceneObjects.Set(tap.GetComponent<Main.UIModule.SineWaveScaleAnimator>(), "speed", 200f);
            SceneObjects.Set(tap.GetComponent<Main.UIModule.SineWaveScaleAnimator>(), "minScale", Vector3.one * 0.9f);
            SceneObjects.Set(tap.GetComponent<Main.UIModule.SineWaveScaleAnimator>(), "maxScale", Vector3.one * 1.1f);
        }

        /// <summary>The TV beside the runway that offers the gold level for a rewarded ad: blank art, its video unplayed.</summary>
        private static void GoldLevelTVOffer()
        {
            GoldLevelTV tv = SceneObjects.Add("GoldLevelTV", typeof(GoldLevelTV)).GetComponent<GoldLevelTV>();
            // The TV is placed in the world, not under a Canvas, so the dump prints its position.
            tv.transform.position = new Vector3(2.5f, 1.5f, 12f);
            GameObject content = SceneObjects.Add("GoldLevelTV/Content", typeof(BoxCollider), typeof(UnityEngine.Video.VideoPlayer));
            // The clickable box is 2 by 1.5 by 0.5, on the same child as the video player, and it
            // is also the object that contentTransform moves.
            content.GetComponent<BoxCollider>().size = new Vector3(2f, 1.5f, 0.5f);
            SceneObjects.Set(tv, "content", content);
            SceneObjects.Set(tv, "contentTransform", content.transform);
            SceneObjects.Set(tv, "collider", content.GetComponent<BoxCollider>());
            SceneObjects.Set(tv, "videoPlayer", content.GetComponent<UnityEngine.Video.VideoPlayer>());
            // The TV bobs with amplitude 0.2 and sways with rotation amplitude 5.
            SceneObjects.Set(tv, "amplitude", 0.2f);
            SceneObjects.Set(tv, "rotationAmplitude", 5f);
        }

        /// <summary>The upgrades panel at the bottom of the screen: a row for each upgrade, with its button, texts and blank sprites.</summary>
        private static void UpgradesScreen()
        {
            Main.UIModule.Upgrades upgrades = SceneObjects.Add("Canvas/Upgrades", typeof(Main.UIModule.Upgrades)).GetComponent<Main.UIModule.Upgrades>();
            SceneObjects.Set(upgrades, "content", SceneObjects.Add("Canvas/Upgrades/Content"));
            SceneObjects.Set(upgrades, "adLoadRaycastBlocker", SceneObjects.Add("Canvas/Upgrades/AdLoadBlocker", typeof(Image)));
            // The ad-load blocker starts hidden.
            SceneObjects.Find("Canvas/Upgrades/AdLoadBlocker").SetActive(false);
            // rows, purchases and the field-name array below are matched by index, so all three
            // must stay in the same order.
            string[] rows = { "Shield", "OfflineEarnings", "PopsicleValue" };
            UnityEngine.Events.UnityAction[] purchases = { upgrades.PurchaseShieldUpgrade, upgrades.PurchaseOfflineEarningsUpgrade, upgrades.PurchasePopsicleValueUpgrade };
            for (int i = 0; i < rows.Length; i++)
            {
                string row = "Canvas/Upgrades/Content/" + rows[i];
                Main.UIModule.Upgrade upgrade = SceneObjects.Add(row, typeof(Main.UIModule.Upgrade)).GetComponent<Main.UIModule.Upgrade>();
                SceneObjects.Set(upgrades, new[] { "shieldUpgrade", "offlineEarningsUpgrade", "popsicleValueUpgrade" }[i], upgrade);
                GameObject button = SceneObjects.Add(row + "/Button", typeof(Image), typeof(Button), typeof(Main.UIModule.ImageShineAnimator));
                // The buttons sit side by side: x = 180 + 360i gives 180, 540 and 900, all at y
                // 150, and each is 300 by 200.
                button.GetComponent<RectTransform>().position = new Vector3(180f + 360f * i, 150f, 0f);
                button.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 200f);
                button.GetComponent<Button>().onClick.AddListener(purchases[i]);
                SceneObjects.Set(button.GetComponent<Main.UIModule.ImageShineAnimator>(), "image", button.GetComponent<Image>());
                SceneObjects.Set(upgrade, "buttonImage", button.GetComponent<Image>());
                SceneObjects.Set(upgrade, "button", button.GetComponent<Button>());
                SceneObjects.Set(upgrade, "shineAnimator", button.GetComponent<Main.UIModule.ImageShineAnimator>());
                foreach (string sprite in new[] { "coinsSprite", "rvSprite", "maxSprite", "greySprite" })
                {
                    // Each sprite is named after its own field, so an image that shows one of them
                    // prints that name in the dump.
                    SceneObjects.Set(upgrade, sprite, new Sprite { name = sprite });
                }
                SceneObjects.Set(upgrade, "levelTextMesh", SceneObjects.Add(row + "/Level", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
                SceneObjects.Set(upgrade, "valueTextMesh", SceneObjects.Add(row + "/Value", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
                // The Coins, RV and Maxed children hold the button's three variants; only Coins
                // has a cost text and a coin inside it.
                SceneObjects.Set(upgrade, "coinsSpecificContent", SceneObjects.Add(row + "/Button/Coins"));
                SceneObjects.Set(upgrade, "upgradeCostTextMesh", SceneObjects.Add(row + "/Button/Coins/Cost", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
                SceneObjects.Set(upgrade, "coinRectTransform", SceneObjects.Add(row + "/Button/Coins/Coin", typeof(RectTransform)).GetComponent<RectTransform>());
                SceneObjects.Set(upgrade, "rvSpecificContent", SceneObjects.Add(row + "/Button/RV"));
                SceneObjects.Set(upgrade, "maxedSpecificContent", SceneObjects.Add(row + "/Button/Maxed"));
            }
        }

        /// <summary>The main screen, and the fail screen (hidden until a loss) with its revive and pass buttons.</summary>
        private static void FailScreen()
        {
            // The main screen is added here alongside the fail screen, directly under the canvas.
            SceneObjects.Add("Canvas/MainUI", typeof(Main.UIModule.MainUI));
            Main.UIModule.Fail fail = SceneObjects.Add("Canvas/Fail", typeof(Main.UIModule.Fail)).GetComponent<Main.UIModule.Fail>();
            SceneObjects.Set(fail, "content", SceneObjects.Add("Canvas/Fail/Content"));
            SceneObjects.Set(fail, "backgroundCanvasGroup", SceneObjects.Add("Canvas/Fail/Content/Background", typeof(Image), typeof(CanvasGroup)).GetComponent<CanvasGroup>());
            SceneObjects.Set(fail, "reviveContent", SceneObjects.Add("Canvas/Fail/Content/Revive", typeof(CanvasGroup)));
            SceneObjects.Set(fail, "reviveContentCanvasGroup", SceneObjects.Find("Canvas/Fail/Content/Revive").GetComponent<CanvasGroup>());
            SceneObjects.Set(fail, "heartTransform", SceneObjects.Add("Canvas/Fail/Content/Revive/Heart", typeof(Image)).transform);
            SceneObjects.Set(fail, "fillImage", SceneObjects.Add("Canvas/Fail/Content/Revive/Heart/Fill", typeof(Image)).GetComponent<Image>());
            SceneObjects.Set(fail, "reviveTextMeshOutline", SceneObjects.Add("Canvas/Fail/Content/Revive/Outline", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            SceneObjects.Set(fail, "reviveTextMesh", SceneObjects.Add("Canvas/Fail/Content/Revive/Text", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            SceneObjects.Set(fail, "getAllYourPopsicles", SceneObjects.Add("Canvas/Fail/Content/Revive/GetAllYourPopsicles", typeof(TextMeshProUGUI)));
            // For each button, the object and its canvas group go into separate fields. The revive
            // button calls Fail.Revive, and the pass button below calls Fail.Pass.
            SceneObjects.Set(fail, "reviveButton", SceneObjects.Add("Canvas/Fail/Content/Revive/ReviveButton", typeof(Image), typeof(CanvasGroup), typeof(Button)));
            SceneObjects.Set(fail, "reviveButtonCanvasGroup", SceneObjects.Find("Canvas/Fail/Content/Revive/ReviveButton").GetComponent<CanvasGroup>());
            SceneObjects.Find("Canvas/Fail/Content/Revive/ReviveButton").GetComponent<Button>().onClick.AddListener(fail.Revive);
            SceneObjects.Set(fail, "passButton", SceneObjects.Add("Canvas/Fail/Content/PassButton", typeof(Image), typeof(CanvasGroup), typeof(Button)));
            SceneObjects.Set(fail, "passButtonCanvasGroup", SceneObjects.Find("Canvas/Fail/Content/PassButton").GetComponent<CanvasGroup>());
            SceneObjects.Find("Canvas/Fail/Content/PassButton").GetComponent<Button>().onClick.AddListener(fail.Pass);
            // The whole fail screen is deactivated, including its root object.
            fail.gameObject.SetActive(false);
        }

        /// <summary>The end-of-level meter (hidden until a win): its arrow over the multipliers, the values, the pass offer and the two buttons.</summary>
        private static void RVMeterScreen()
        {
            Main.UIModule.RVMeter meter = SceneObjects.Add("Canvas/RVMeter", typeof(Main.UIModule.RVMeter)).GetComponent<Main.UIModule.RVMeter>();
            GameObject content = SceneObjects.Add("Canvas/RVMeter/Content", typeof(Image));
            // The meter's panel is centred at (540, 960) and measures 1000 by 900.
            content.GetComponent<RectTransform>().position = new Vector3(540f, 960f, 0f);
            content.GetComponent<RectTransform>().sizeDelta = new Vector2(1000f, 900f);
            SceneObjects.Set(meter, "content", content);
            SceneObjects.Set(meter, "arrowRotator", SceneObjects.Add("Canvas/RVMeter/Content/Arrow", typeof(Image)).transform);
            foreach (string value in new[] { "baseValue", "multipliedValue" })
            {
                // For example, "baseValue" gives the child "BaseValue" and the fields
                // baseValueTextMeshOutline, baseValueTextMesh and baseValueCoinImage.
                string name = char.ToUpper(value[0]) + value.Substring(1);
                SceneObjects.Set(meter, value + "TextMeshOutline", SceneObjects.Add($"Canvas/RVMeter/Content/{name}/Outline", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
                SceneObjects.Set(meter, value + "TextMesh", SceneObjects.Add($"Canvas/RVMeter/Content/{name}/Text", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
                SceneObjects.Set(meter, value + "CoinImage", SceneObjects.Add($"Canvas/RVMeter/Content/{name}/Coin", typeof(Image)).GetComponent<Image>());
            }
            SceneObjects.Set(meter, "passObject", SceneObjects.Add("Canvas/RVMeter/Content/Pass"));
            SceneObjects.Set(meter, "passTextMesh", SceneObjects.Add("Canvas/RVMeter/Content/Pass/Text", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            SceneObjects.Set(meter, "passCoinImage", SceneObjects.Add("Canvas/RVMeter/Content/Pass/Coin", typeof(Image)).GetComponent<Image>());
            int[] multipliers = { 2, 3, 5, 3, 2 };
            SceneObjects.Set(meter, "multipliers", multipliers.ToList());
            // Each image path ends in its index, such as "x3 1" and "x3 3", so repeated
            // multipliers still get distinct paths; the image list follows the multiplier list's
            // order.
            SceneObjects.Set(meter, "multiplierImages", Enumerable.Range(0, multipliers.Length).Select(i => SceneObjects.Add($"Canvas/RVMeter/Content/x{multipliers[i]} {i}", typeof(Image)).GetComponent<Image>()).ToList());
            SceneObjects.Set(meter, "speed", 1f);
            UnityEngine.Events.UnityAction[] choices = { meter.SelectMultiplier, meter.Pass };
            string[] buttons = { "MultiplierButton", "PassButton" };
            for (int i = 0; i < buttons.Length; i++)
            {
                GameObject button = SceneObjects.Add("Canvas/RVMeter/Content/" + buttons[i], typeof(Image), typeof(CanvasGroup), typeof(Button));
                // Both buttons start fully transparent.
                button.GetComponent<CanvasGroup>().alpha = 0f;
                button.GetComponent<Button>().onClick.AddListener(choices[i]);
                // The field name is the button's name with a lower-case first letter, so
                // "MultiplierButton" fills multiplierButtonCanvasGroup.
                SceneObjects.Set(meter, char.ToLower(buttons[i][0]) + buttons[i].Substring(1) + "CanvasGroup", button.GetComponent<CanvasGroup>());
            }
            // MoneyTransfer's commitRVFlowAnchor is the multiplier button, which is why this
            // screen must be built after EndOfLevelScreens.
            SceneObjects.Set(SceneObjects.Find("Canvas/MoneyTransfer").GetComponent<Main.UIModule.MoneyTransfer>(), "commitRVFlowAnchor", SceneObjects.Find("Canvas/RVMeter/Content/MultiplierButton").transform);
            // Only the panel is hidden; the RVMeter object itself stays active.
            content.SetActive(false);
        }

        /// <summary>The prompt with the coins earned while away, and its claim button.</summary>
        private static void OfflineEarningsScreen()
        {
            OfflineEarnings offline = SceneObjects.Add("Canvas/OfflineEarnings", typeof(OfflineEarnings)).GetComponent<OfflineEarnings>();
            SceneObjects.Set(offline, "content", SceneObjects.Add("Canvas/OfflineEarnings/Content"));
            SceneObjects.Set(offline, "earningsOutlineTextMesh", SceneObjects.Add("Canvas/OfflineEarnings/Content/Outline", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            SceneObjects.Set(offline, "earningsTextMesh", SceneObjects.Add("Canvas/OfflineEarnings/Content/Earnings", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            SceneObjects.Set(offline, "coinTransform", SceneObjects.Add("Canvas/OfflineEarnings/Content/Coin", typeof(Image)).GetComponent<RectTransform>());
            // The claim button calls OfflineEarnings.ClaimEarnings. The coin is handed over as a
            // RectTransform, while the two texts are TextMeshProUGUI.
            SceneObjects.Add("Canvas/OfflineEarnings/Content/Claim", typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(offline.ClaimEarnings);

        }

        /// <summary>The editor's entities after an edit: kind, cell and settings.</summary>
        private static string Editor()
        {
            // Each surface entity appends its EntityID name, its cell from the key and its packed
            // data. For example, an entity at cell (3, 7) with data 1 and 2 gives " | <name> at
            // (3, 7) [1,2]", and null data prints "[]".
            return string.Concat(Main.LevelEditor.EntitiesHandler.Instance.SurfaceLayerEntities.Select(entity => $" | {(EntityID)entity.Value.EntitySO.ID} at ({entity.Key.x}, {entity.Key.y}) [{string.Join(",", entity.Value.PackFlexData() ?? new List<int>())}]"));
        }

        /// <summary>A popsicle's change, with the popsicle's place in the stack (1 nearest the hand).</summary>
        private static void PrintPopsicle(Popsicle popsicle, string change)
        {
            // The number is the popsicle's index among its parent's children plus one, so the
            // popsicle must have a parent.
            Console.WriteLine($"Popsicle {popsicle.transform.parent.Cast<Transform>().ToList().IndexOf(popsicle.transform) + 1}: {change}");
        }

        /// <summary>A one-cell entity of the surface layer, blank art.</summary>
        internal static GameObject Surface(string path, params Type[] components)
        {
            // One of the components must be an Entity, because both settings are set on it.
            GameObject entity = SceneObjects.Add(path, components);
            SceneObjects.Set(entity.GetComponent<Entity>(), "mapLayer", MapLayer.Surface);
            SceneObjects.Set(entity.GetComponent<Entity>(), "gridSize", new Vector2Int(1, 1));
            return entity;
        }

        /// <summary>A power-up dispenser: its power-up models turn on a rotator; a burst shows when it is taken.</summary>
        internal static PowerUpDispenser Dispenser(string path)
        {
            // The dispenser turns a Rotator child that holds the Magnet and Grow models, at
            // rotation speed 90 and movement speed 3.
            PowerUpDispenser dispenser = Pickup(path, typeof(PowerUpDispenser)).GetComponent<PowerUpDispenser>();
            SceneObjects.Set(dispenser, "rotationSpeed", 90f);
            SceneObjects.Set(dispenser, "movementSpeed", 3f);
            SceneObjects.Set(dispenser, "rotatorTransform", SceneObjects.Add(path + "/Rotator").transform);
            SceneObjects.Set(dispenser, "magnetPowerUp", SceneObjects.Add(path + "/Rotator/Magnet"));
            SceneObjects.Set(dispenser, "growPowerUp", SceneObjects.Add(path + "/Rotator/Grow"));
            SceneObjects.Set(dispenser, "collectVFX", SceneObjects.Add(path + "/CollectVFX"));
            // The burst object starts hidden.
            SceneObjects.Find(path + "/CollectVFX").SetActive(false);
            return dispenser;
        }

        /// <summary>A pickup: its trigger box on the cell; a mold has its mesh below it.</summary>
        internal static GameObject Pickup(string path, params Type[] components)
        {
            GameObject pickup = Surface(path, components);
            // The trigger box is centred at (0.5, 0.5, 0.5) of the cell.
            BoxCollider box = pickup.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.center = new Vector3(0.5f, 0.5f, 0.5f);
            // The check runs after Surface has added the components, so only pickups built with
            // CollectableMold get the Mesh child.
            if (pickup.GetComponent<CollectableMold>() != null)
            {
                SceneObjects.Add(path + "/Mesh", typeof(MeshFilter));
            }
            return pickup;
        }

        private static LionStudios.Suite.GDPR.Toggle ConsentToggle(string path, string keyword)
        {
            // The toggle's on and off images are child objects, and its Label child carries the
            // keyword to localize.
            LionStudios.Suite.GDPR.Toggle toggle = SceneObjects.Add(path, typeof(LionStudios.Suite.GDPR.Toggle)).GetComponent<LionStudios.Suite.GDPR.Toggle>();
            toggle.on = SceneObjects.Add(path + "/On", typeof(Image));
            toggle.off = SceneObjects.Add(path + "/Off", typeof(Image));
            Label(path + "/Label", keyword);
            return toggle;
        }

        private static Text Label(string path, string keyword)
        {
            // The label pairs a Text with a LocalizeText holding the keyword; the Text is returned
            // so callers can put it in the consent view's lists.
            GameObject label = SceneObjects.Add(path, typeof(Text), typeof(LocalizeText));
            SceneObjects.Set(label.GetComponent<LocalizeText>(), "keyword", keyword);
            return label.GetComponent<Text>();
        }
    }
}
