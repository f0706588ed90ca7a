/*
 * Builds the prefab objects for the trigger and lever mechanisms, the hazards and the finish line
 * under "Prefabs/". It then fills each component's private fields by name with SceneObjects.Set,
 * so every string must match a field of that component. Child objects are created by path. Lists
 * are built with ToList, so their objects exist before Set receives them. Prefabs ends by building
 * the finish line, and Assets separately registers the sounds and particle effects under "SFX/"
 * and "VFX/" keys.
 */
using System.Collections.Generic;
using System.Linq;
using Main.CoreModule;
using UnityEngine;

namespace Host
{
    /// <summary>Buttons and levers with what they work, and the hazards: blank art, real values.</summary>
    internal static class Mechanisms
    {
        internal static void Prefabs()
        {
            // The button gets its channel label from Stations.Label under the field name
            // channelTextMesh. The platform, lever and receiver below get theirs the same way.
            TriggerButton button = Stations.Label(Scenes.Pickup("Prefabs/TriggerButton", typeof(TriggerButton)), "channelTextMesh").GetComponent<TriggerButton>();
            SceneObjects.Set(button, "buttonTransform", SceneObjects.Add("Prefabs/TriggerButton/Button").transform);
            SceneObjects.Set(button, "triggerVFX", SceneObjects.Add("Prefabs/TriggerButton/VFX"));
            // The effect object is stored first and then switched off, so the button starts with
            // it hidden.
            SceneObjects.Find("Prefabs/TriggerButton/VFX").SetActive(false);
            SceneObjects.Set(button, "sparklesPS", SceneObjects.Add("Prefabs/TriggerButton/Sparkles", typeof(ParticleSystem)).GetComponent<ParticleSystem>());
            SceneObjects.Set(button, "frequency", 3f);
            SceneObjects.Set(button, "amplitude", 0.05f);

            // The power-up platform: its lift waits below the runway with a dispenser on it.
            PowerUpPlatformTriggerReceiver platform = Stations.Label(Stations.Station("PowerUpPlatformTriggerReceiver", typeof(PowerUpPlatformTriggerReceiver)), "channelTextMesh").GetComponent<PowerUpPlatformTriggerReceiver>();
            Transform lift = SceneObjects.Add("Prefabs/PowerUpPlatformTriggerReceiver/Lift").transform;
            lift.localPosition = new Vector3(0f, -3.75f, 0f);
            SceneObjects.Set(platform, "liftPlatform", lift);
            SceneObjects.Set(platform, "powerUpDispenser", Scenes.Dispenser("Prefabs/PowerUpPlatformTriggerReceiver/Lift/Dispenser"));
            // The dispenser stands 2 up and 2 along x from the lift. With the lift at y −3.75, it
            // ends at (2, −1.75, 0) relative to the receiver.
            SceneObjects.Find("Prefabs/PowerUpPlatformTriggerReceiver/Lift/Dispenser").transform.localPosition = new Vector3(2f, 2f, 0f);
            SceneObjects.Set(platform, "leftDoor", SceneObjects.Add("Prefabs/PowerUpPlatformTriggerReceiver/LeftDoor").transform);
            SceneObjects.Set(platform, "rightDoor", SceneObjects.Add("Prefabs/PowerUpPlatformTriggerReceiver/RightDoor").transform);

            // The molds platform: each mold's bars, parts and cap, as its routine finds them by place.
            MoldsPlatformTriggerReceiver molds = Stations.Label(Stations.Station("MoldsPlatformTriggerReceiver", typeof(MoldsPlatformTriggerReceiver)), "channelTextMesh").GetComponent<MoldsPlatformTriggerReceiver>();
            SceneObjects.Set(molds, "liftPlatform", SceneObjects.Add("Prefabs/MoldsPlatformTriggerReceiver/Lift").transform);
            SceneObjects.Set(molds, "leftDoor", SceneObjects.Add("Prefabs/MoldsPlatformTriggerReceiver/LeftDoor").transform);
            SceneObjects.Set(molds, "rightDoor", SceneObjects.Add("Prefabs/MoldsPlatformTriggerReceiver/RightDoor").transform);
            // Bar 1 and Bar 2 sit 0.3 and 0.6 along x from Base, and Part 1's Point sits 0.4 from
            // its Base. The list handed to Set holds the two mold roots, Mold 0 and Mold 1.
            SceneObjects.Set(molds, "molds", Enumerable.Range(0, 2).Select(i =>
            {
                string mold = $"Prefabs/MoldsPlatformTriggerReceiver/Lift/Mold {i}";
                SceneObjects.Add(mold + "/Frame/Bars/Base");
                SceneObjects.Add(mold + "/Frame/Bars/Bar 1").transform.localPosition = new Vector3(0.3f, 0f, 0f);
                SceneObjects.Add(mold + "/Frame/Bars/Bar 2").transform.localPosition = new Vector3(0.6f, 0f, 0f);
                SceneObjects.Add(mold + "/Parts/Part 1/Base");
                SceneObjects.Add(mold + "/Parts/Part 1/Point").transform.localPosition = new Vector3(0.4f, 0f, 0f);
                SceneObjects.Add(mold + "/Parts/Part 2");
                SceneObjects.Add(mold + "/Cap");
                return SceneObjects.Find(mold).transform;
            }).ToList());

            LeverEmitter lever = Stations.Label(Stations.Station("LeverEmitter", typeof(LeverEmitter)), "channelTextMesh").GetComponent<LeverEmitter>();
            // The lever transform carries a BoxCollider and is offset 0.15 along x. The same
            // collider is stored as leverCollider.
            SceneObjects.Set(lever, "leverTransform", SceneObjects.Add("Prefabs/LeverEmitter/Lever", typeof(BoxCollider)).transform);
            SceneObjects.Find("Prefabs/LeverEmitter/Lever").transform.localPosition = new Vector3(0.15f, 0f, 0f);
            SceneObjects.Set(lever, "leverCollider", SceneObjects.Find("Prefabs/LeverEmitter/Lever").GetComponent<BoxCollider>());
            PerpendicularRunwayLeverReceiver receiver = Stations.Label(Stations.Station("PerpendicularRunwayLeverReceiver", typeof(PerpendicularRunwayLeverReceiver)), "channelTextMesh").GetComponent<PerpendicularRunwayLeverReceiver>();
            // The segment count comes from the receiver's SegmentsCount, so the list is built with
            // exactly as many segments as the receiver declares.
            SceneObjects.Set(receiver, "segments", Enumerable.Range(0, PerpendicularRunwayLeverReceiver.SegmentsCount)
                .Select(i => SceneObjects.Add($"Prefabs/PerpendicularRunwayLeverReceiver/Segment {i}").transform).ToList());

            // The hazards.
            Scenes.Pickup("Prefabs/ObstacleSpike", typeof(ObstacleSpike));
            SpikesGate gate = Wide("SpikesGate", typeof(SpikesGate)).GetComponent<SpikesGate>();
            // Five pistons at x = i + 0.5, that is 0.5, 1.5, 2.5, 3.5 and 4.5: the middles of five
            // unit-wide lanes across the gate's 5 × 1 grid. A z of 0.5 centres them on the single
            // row.
            SceneObjects.Set(gate, "pistons", Enumerable.Range(0, 5).Select(i =>
            {
                string path = $"Prefabs/SpikesGate/Spikes/Piston {i}";
                SpikesGatePiston piston = SceneObjects.Add(path, typeof(SpikesGatePiston), typeof(BoxCollider)).GetComponent<SpikesGatePiston>();
                piston.transform.localPosition = new Vector3(i + 0.5f, 0f, 0.5f);
                BoxCollider box = piston.GetComponent<BoxCollider>();
                // Each piston's collider is a trigger whose centre sits half a unit up, and it is
                // built disabled.
                box.isTrigger = true;
                box.center = new Vector3(0f, 0.5f, 0f);
                box.enabled = false;
                SceneObjects.Set(piston, "boxCollider", box);
                SceneObjects.Set(piston, "poleTransform", SceneObjects.Add(path + "/Pole").transform);
                SceneObjects.Set(piston, "spikesTransform", SceneObjects.Add(path + "/Spikes").transform);
                return piston;
            }).ToList());
            // The Spikes parent already exists at this point, created by the piston paths above.
            SceneObjects.Set(gate, "spikesContent", SceneObjects.Find("Prefabs/SpikesGate/Spikes"));
            SpikesRotator rotator = Scenes.Surface("Prefabs/SpikesRotator", typeof(SpikesRotator)).GetComponent<SpikesRotator>();
            SceneObjects.Set(rotator, "rotationSpeed", 90f);
            Transform content = SceneObjects.Add("Prefabs/SpikesRotator/Content").transform;
            content.localPosition = new Vector3(0.5f, 0f, 0.5f);
            SceneObjects.Set(rotator, "contentTransform", content);
            // Four spikes, each 1.5 from the content's centre and turned 90° apart. i = 0 gives
            // (0, 0, 1.5), 1 gives (1.5, 0, 0), 2 gives (0, 0, −1.5) and 3 gives (−1.5, 0, 0).
            SceneObjects.Set(rotator, "spikes", Enumerable.Range(0, 4).Select(i =>
            {
                Transform spike = Scenes.Pickup($"Prefabs/SpikesRotator/Content/Spike {i}", typeof(ObstacleSpike)).transform;
                spike.localPosition = Quaternion.Euler(0f, 90f * i, 0f) * new Vector3(0f, 0f, 1.5f);
                return spike;
            }).ToList());
            SpikesSlider slider = Wide("SpikesSlider", typeof(SpikesSlider)).GetComponent<SpikesSlider>();
            SceneObjects.Set(slider, "from", 0f);
            SceneObjects.Set(slider, "to", 4f);
            SceneObjects.Set(slider, "spikesContainer", SceneObjects.Add("Prefabs/SpikesSlider/Spikes").transform);
            // The slider's single spike is a pickup under the Spikes container handed to the
            // slider.
            Scenes.Pickup("Prefabs/SpikesSlider/Spikes/Spike", typeof(ObstacleSpike));
            // The flame reaches from the nozzles down to the runway, over a runner passing under it.
            BoxCollider flame = Stations.Station("Flamethrower", typeof(Flamethrower)).GetComponent<BoxCollider>();
            flame.center = new Vector3(2.5f, 1f, 0.5f);
            flame.size = new Vector3(5f, 4f, 1f);
            FinishLine();
        }

        /// <summary>The finish line: its steps with their multipliers (the last a tower of them) and the big boy at the end.</summary>
        private static void FinishLine()
        {
            // One tower block that serves as its own scale transform. The final step receives the
            // whole GameObject as towerMultiplierPrefab.
            TowerMultiplier tower = SceneObjects.Add("Prefabs/TowerMultiplier", typeof(TowerMultiplier), typeof(MeshRenderer)).GetComponent<TowerMultiplier>();
            SceneObjects.Set(tower, "scaleTransform", tower.transform);
            SceneObjects.Set(tower, "meshRenderer", tower.GetComponent<MeshRenderer>());
            SceneObjects.Set(tower, "textMesh", SceneObjects.Add("Prefabs/TowerMultiplier/Label", typeof(TMPro.TextMeshPro)).GetComponent<TMPro.TextMeshPro>());

            FinishLine finish = Scenes.Surface("Prefabs/Finish", typeof(FinishLine)).GetComponent<FinishLine>();
            SceneObjects.Set(finish, "gridSize", new Vector2Int(5, 1));
            BigBoy bigBoy = SceneObjects.Add("Prefabs/Finish/BigBoy", typeof(BigBoy)).GetComponent<BigBoy>();
            SceneObjects.Set(bigBoy, "headTransform", SceneObjects.Add("Prefabs/Finish/BigBoy/Head").transform);
            SceneObjects.Set(bigBoy, "deliveryTarget", SceneObjects.Add("Prefabs/Finish/BigBoy/Head/Mouth").transform);
            SceneObjects.Set(finish, "bigBoy", bigBoy);
            // One step per kind, in order: a plain step, one with a character, and the final step.
            // Index i sets the step's multiplier to i + 1, giving 1, 2 and 3.
            System.Type[] kinds = { typeof(FinishLineStep), typeof(FinishLineStepWithCharacter), typeof(FinishLineFinalStep) };
            SceneObjects.Set(finish, "steps", Enumerable.Range(0, kinds.Length).Select(i =>
            {
                string path = $"Prefabs/Finish/Step {i}";
                // GetComponent<FinishLineStep> finds the added component only because all three
                // kinds are FinishLineStep types. Otherwise step would be null and the next line
                // would throw.
                FinishLineStep step = SceneObjects.Add(path, kinds[i], typeof(MeshRenderer)).GetComponent<FinishLineStep>();
                // All three steps share the local point (2.5, 0, 0.5), the middle of the 5 × 1
                // finish grid.
                step.transform.localPosition = new Vector3(2.5f, 0f, 0.5f);
                SceneObjects.Set(step, "multiplier", i + 1);
                SceneObjects.Set(step, "meshRenderer", step.GetComponent<MeshRenderer>());
                SceneObjects.Set(step, "textMesh", SceneObjects.Add(path + "/Label", typeof(TMPro.TextMeshPro)).GetComponent<TMPro.TextMeshPro>());
                SceneObjects.Set(step, "deliveryTarget", SceneObjects.Add(path + "/Target").transform);
                return step;
            }).ToList());
            // Step 1 is the FinishLineStepWithCharacter, so its Animator child is added under that
            // path.
            SceneObjects.Set(SceneObjects.Find("Prefabs/Finish/Step 1").GetComponent<FinishLineStepWithCharacter>(), "characterAnimator",
                SceneObjects.Add("Prefabs/Finish/Step 1/Character", typeof(Animator)).GetComponent<Animator>());
            FinishLineFinalStep last = SceneObjects.Find("Prefabs/Finish/Step 2").GetComponent<FinishLineFinalStep>();
            // The final step's renderer list holds only its own MeshRenderer.
            SceneObjects.Set(last, "meshRenderers", new List<MeshRenderer> { last.GetComponent<MeshRenderer>() });
            SceneObjects.Set(last, "towerMultiplierPrefab", tower.gameObject);
            SceneObjects.Set(last, "multipliersTower", SceneObjects.Add("Prefabs/Finish/Step 2/Tower").transform);
        }

        /// <summary>An entity across the runway's five lanes whose parts feel what touches them.</summary>
        private static GameObject Wide(string name, System.Type type)
        {
            GameObject entity = Scenes.Surface("Prefabs/" + name, type);
            // gridSize is set through the component's Entity type. SpikesGate and SpikesSlider are
            // the two types passed in.
            SceneObjects.Set(entity.GetComponent<Entity>(), "gridSize", new Vector2Int(5, 1));
            return entity;
        }

        /// <summary>The sounds and effects the mechanisms and hazards play.</summary>
        internal static void Assets()
        {
            // Each sound is registered as "SFX/" plus its key, with an AudioClip named after the
            // key, so "lever" becomes "SFX/lever". Keys such as "Money" keep their case as
            // written.
            foreach (string key in new[] { "lever", "flamethrower", "burning", "Money", "SwipeOpen", "SwipeClose", "ToggleClick" })
            {
                Resources.Register("SFX/" + key, new AudioClip { name = key });
            }
            foreach (string key in new[] { "fire", "burn" })
            {
                // Each effect is registered as a GameObject with a ParticleSystem: "fire" is
                // created at "Prefabs/VFX fire" and registered as "VFX/fire".
                Resources.Register("VFX/" + key, SceneObjects.Add("Prefabs/VFX " + key, typeof(ParticleSystem)));
            }
        }
    }
}
