/*
 * Builds the popsicle's prefab tree, its effect and fruit prefabs, and one prefab per station
 * under "Prefabs/". It then registers these prefabs and a set of data objects under resource paths
 * for code that loads by path. Prefabs must run before Assets, because Assets looks up the prefabs
 * it registers at the same paths that Prefabs added. Station gives every station the same
 * five-by-one grid and trigger box, and each caller then fills the station's own fields. Label
 * adds a text above a station. Positions, speeds and colours are real values, while meshes,
 * textures, clips and sprites stay blank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Main.CoreModule;
using Main.Gameplay.VisualSystem;
using TMPro;
using UnityEngine;

namespace Host
{
    /// <summary>The popsicle's look with its effects, and the stations that change popsicles: blank art, real values.</summary>
    internal static class Stations
    {
        internal static void Prefabs()
        {
            Popsicle();
            // The topping stack gets one layer per ToppingMaterialType value, in the enum's order,
            // so every material type has a layer.
            SceneObjects.Set(SceneObjects.Add("Prefabs/ToppingStack", typeof(PopsicleToppingStack)).GetComponent<PopsicleToppingStack>(), "layers", Enum.GetValues<ToppingMaterialType>()
                .Select(type => new PopsicleToppingStack.Layer { type = type }).ToList());
            foreach (VFXManager.VFXType type in Enum.GetValues<VFXManager.VFXType>())
            {
                // Each effect is named "VFX " plus its type, the same name Assets looks up to
                // register it under "VFX/".
                SceneObjects.Add("Prefabs/VFX " + type, typeof(ParticleSystem), typeof(ParticleSystemRenderer));
            }
            GameObject cone = SceneObjects.Add("Prefabs/IceCreamCone", typeof(Cone), typeof(BoxCollider));
            SceneObjects.Set(cone.GetComponent<Cone>(), "creamParticles", SceneObjects.Add("Prefabs/IceCreamCone/Cream", typeof(ParticleSystem)).GetComponent<ParticleSystem>());
            // Its canvas: a slot for the ice cream of each colour, grown from nothing by a dispenser of that colour.
            SceneObjects.Set(cone.GetComponent<Cone>(), "canvas", Enumerable.Range(0, 2).Select(colorID =>
            {
                // Colour IDs 0 and 1 each get a scoop inside a slot. The slot is looked up only
                // after the scoop's path beneath it is added, and the slot, not the scoop, goes
                // into the canvas list.
                SceneObjects.Set(SceneObjects.Add($"Prefabs/IceCreamCone/Slot {colorID}/Scoop", typeof(Scoop)).GetComponent<Scoop>(), "colorID", colorID);
                Transform slot = SceneObjects.Find($"Prefabs/IceCreamCone/Slot {colorID}").transform;
                slot.localScale = Vector3.zero;
                return slot;
            }).ToList());

            Station("JuiceDispenser", typeof(JuiceDispenser));
            SceneObjects.Set(SceneObjects.Find("Prefabs/JuiceDispenser").GetComponent<JuiceDispenser>(), "juiceMeshRenderer", SceneObjects.Add("Prefabs/JuiceDispenser/Nozzle", typeof(MeshRenderer)).GetComponent<MeshRenderer>());
            // The nozzle sits at x 2.5, the middle of the five-lane width that Station gives the
            // trigger box (centre 2.5, size 5).
            SceneObjects.Find("Prefabs/JuiceDispenser/Nozzle").transform.localPosition = new Vector3(2.5f, 0.5f, 0.5f);
            SceneObjects.Set(SceneObjects.Find("Prefabs/JuiceDispenser").GetComponent<JuiceDispenser>(), "particles",
                new[] { SceneObjects.Add("Prefabs/JuiceDispenser/Juice 0", typeof(ParticleSystem)).GetComponent<ParticleSystem>(), SceneObjects.Add("Prefabs/JuiceDispenser/Juice 1", typeof(ParticleSystem)).GetComponent<ParticleSystem>() });
            Station("IceCreamDispenser", typeof(IceCreamDispenser));
            SceneObjects.Set(SceneObjects.Find("Prefabs/IceCreamDispenser").GetComponent<IceCreamDispenser>(), "coneTransform", SceneObjects.Add("Prefabs/IceCreamDispenser/Cone").transform);
            FrozenYogurtDispenser yogurt = Station("FrozenYogurtDispenser", typeof(FrozenYogurtDispenser)).GetComponent<FrozenYogurtDispenser>();
            // Only one grinder is given, as a one-element array.
            SceneObjects.Set(yogurt, "grinders", new[] { SceneObjects.Add("Prefabs/FrozenYogurtDispenser/Grinder").transform });
            foreach (string fruit in new[] { "strawberries", "berries", "mangoes" })
            {
                // Each fruit name is both the child's path and the dispenser field it fills, so
                // renaming one breaks the other.
                SceneObjects.Set(yogurt, fruit, SceneObjects.Add("Prefabs/FrozenYogurtDispenser/" + fruit));
            }
            Label(Station("SauceDispenser", typeof(SauceDispenser)), "textMesh");
            ToppingDispenser topping = Label(Station("ToppingDispenser", typeof(ToppingDispenser)), "textMesh").GetComponent<ToppingDispenser>();
            SceneObjects.Set(topping, "particlesRotators", new List<Transform> { SceneObjects.Add("Prefabs/ToppingDispenser/Rotator").transform });
            // The topping dispenser gets a single particle rotator and a tube particle speed of
            // 0.5.
            SceneObjects.Set(topping, "tubeParticlesSpeed", 0.5f);
            foreach (Type freezer in new[] { typeof(Freezer), typeof(FreezerHalf), typeof(FreezerWhole), typeof(LargeFreezer) })
            {
                // Each freezer's prefab is named after its type's Name, which is how FreezerHalf
                // is found by path just below.
                Station(freezer.Name, freezer);
            }
            SceneObjects.Set(SceneObjects.Find("Prefabs/FreezerHalf").GetComponent<FreezerHalf>(), "vacuumAnchor", SceneObjects.Add("Prefabs/FreezerHalf/Anchor").transform);
            Label(Station("FruitsKitchen", typeof(FruitsKitchen)), "textMesh");
            OrnamentInserter inserter = Station("OrnamentInserter", typeof(OrnamentInserter)).GetComponent<OrnamentInserter>();
            // Three ornaments sit under one rotator. The filters come from the adds and the
            // renderers from finds on the same paths, so index i in both lists is the same object.
            SceneObjects.Set(inserter, "ornamentsMFs", Enumerable.Range(0, 3).Select(i => SceneObjects.Add($"Prefabs/OrnamentInserter/Rotator/Ornament {i}", typeof(MeshFilter), typeof(MeshRenderer)).GetComponent<MeshFilter>()).ToList());
            SceneObjects.Set(inserter, "ornamentsMRs", Enumerable.Range(0, 3).Select(i => SceneObjects.Find($"Prefabs/OrnamentInserter/Rotator/Ornament {i}").GetComponent<MeshRenderer>()).ToList());
            // The rotator is looked up only after the ornament paths beneath it have been added.
            SceneObjects.Set(inserter, "rotator", SceneObjects.Find("Prefabs/OrnamentInserter/Rotator").transform);
            TextureBombSpawner spawner = Station("TextureBombSpawner", typeof(TextureBombSpawner)).GetComponent<TextureBombSpawner>();
            SceneObjects.Set(spawner, "bombTransform", SceneObjects.Add("Prefabs/TextureBombSpawner/Bomb").transform);
            DippingPoolHalf pool = Label(Station("DippingPoolHalf", typeof(DippingPoolHalf)), "textMesh").GetComponent<DippingPoolHalf>();
            SceneObjects.Set(pool, "isExpandable", true);
            // The pool runs two rows, its last the way out, as the levels hold it.
            SceneObjects.Set(pool, "gridSize", new Vector2Int(5, 2));
            SceneObjects.Set(pool, "transitionOutTransform", SceneObjects.Add("Prefabs/DippingPoolHalf/TransitionOut").transform);
            // The collider stored is the trigger box that Station added and sized.
            SceneObjects.Set(pool, "boxCollider", pool.GetComponent<BoxCollider>());
        }

        /// <summary>The assets the code finds by path: the popsicle's parts, effects, sounds and the data of molds, bombs and ornaments.</summary>
        internal static void Assets()
        {
            // The popsicle, topping stack and cone are registered under their bare names and found
            // at the same paths that Prefabs used.
            foreach (string path in new[] { "Popsicle", "ToppingStack", "IceCreamCone" })
            {
                Resources.Register(path, SceneObjects.Find("Prefabs/" + path));
            }
            foreach (VFXManager.VFXType type in Enum.GetValues<VFXManager.VFXType>())
            {
                Resources.Register("VFX/" + type, SceneObjects.Find("Prefabs/VFX " + type));
            }
            // Three keys come from SFXType and one is a plain string. Each key gets a blank clip
            // named after it.
            foreach (string key in new[] { SFXType.Attach_Ornament_Hammer, SFXType.Popsicle.Fruits.DropOnMold, SFXType.Popsicle.Fruits.DropOnMoldMore, "freezer" })
            {
                Resources.Register("SFX/" + key, new AudioClip { name = key });
            }
            PopsicleData mold = new PopsicleData();
            // The only value set on the classic mold is the fruits' height, 0.3.
            SceneObjects.Set(mold, "popsicleFruitYPosition", 0.3f);
            Resources.Register("Popsicles/Classic", mold);
            foreach (TextureBomb bomb in Enum.GetValues<TextureBomb>())
            {
                TextureBombData data = new TextureBombData();
                SceneObjects.Set(data, "textureBomb", bomb);
                // Dots gets orange (1, 0.5, 0), and every other bomb type gets blue (0.2, 0.4, 1).
                SceneObjects.Set(data, "spawnerColor", bomb == TextureBomb.Dots ? new Color(1f, 0.5f, 0f) : new Color(0.2f, 0.4f, 1f));
                SceneObjects.Set(data, "texture", new Texture2D { name = bomb.ToString() });
                Resources.Register("TextureBombs/" + bomb, data);
            }
            OrnamentData star = new OrnamentData();
            // The star ornament's mesh and material are blank and named only.
            SceneObjects.Set(star, "mesh", new Mesh { name = "Star" });
            SceneObjects.Set(star, "material", new Material { name = "Star" });
            Resources.Register("Ornaments/Star", star);
        }

        /// <summary>A popsicle's look: the mold with its juice, stick, fruits, toppings and ornament, and its effects on the content.</summary>
        private static void Popsicle()
        {
            PopsicleComponents parts = SceneObjects.Add("Prefabs/Popsicle", typeof(PopsicleComponents)).GetComponent<PopsicleComponents>();
            // The outline and all the popsicle effect components sit together on the one content
            // object.
            GameObject content = SceneObjects.Add("Prefabs/Popsicle/Content", typeof(Outline), typeof(PopsicleInitializationVFX), typeof(PopsicleFreezeVFX), typeof(PopsicleFruitVFX),
                typeof(PopsicleToppingsVFX), typeof(PopsicleSauceVFX), typeof(PopsicleOrnamentVFX), typeof(PopsicleBombTextureVFX), typeof(PopsicleMeltVFX), typeof(PopsicleSquashVFX));
            // The freeze effect is the only one given a value here: a pale blue, RGB (0.6, 0.9,
            // 1).
            SceneObjects.Set(content.GetComponent<PopsicleFreezeVFX>(), "freezeColor", new Color(0.6f, 0.9f, 1f));
            SceneObjects.Set(parts, "globalContentTransform", content.transform);
            GameObject shape = SceneObjects.Add("Prefabs/Popsicle/Content/Shape", typeof(MeshFilter), typeof(MeshRenderer));
            // Support is a child of Shape. Each goes into its own one-element lists of root
            // objects, filters and renderers.
            GameObject support = SceneObjects.Add("Prefabs/Popsicle/Content/Shape/Support", typeof(MeshFilter), typeof(MeshRenderer));
            SceneObjects.Set(parts, "popsiclesRootObjects", new List<GameObject> { shape });
            SceneObjects.Set(parts, "popsiclesMeshFilters", new List<MeshFilter> { shape.GetComponent<MeshFilter>() });
            SceneObjects.Set(parts, "popsiclesMeshRenderers", new List<MeshRenderer> { shape.GetComponent<MeshRenderer>() });
            SceneObjects.Set(parts, "popsiclesSupportMeshFilters", new List<MeshFilter> { support.GetComponent<MeshFilter>() });
            SceneObjects.Set(parts, "popsiclesSupportMeshRenderers", new List<MeshRenderer> { support.GetComponent<MeshRenderer>() });
            // Fruits are separate prefabs named "Prefabs/Fruit " plus each ObjectType value, each
            // with a rigidbody, not children of the popsicle.
            SceneObjects.Set(parts, "fruitObjects", Enum.GetValues<ObjectType>().Select(fruit => SceneObjects.Add("Prefabs/Fruit " + fruit, typeof(Rigidbody))).ToList());
            // The toppings particle list starts empty.
            SceneObjects.Set(parts, "toppingsParticleSystems", new List<ParticleSystem>());
            SceneObjects.Set(parts, "toppingsContainer", SceneObjects.Add("Prefabs/Popsicle/Content/Toppings").transform);
            SceneObjects.Set(parts, "fruitsContainer", SceneObjects.Add("Prefabs/Popsicle/Content/Fruits").transform);
            GameObject juice = SceneObjects.Add("Prefabs/Popsicle/Content/Juice", typeof(MeshFilter), typeof(MeshRenderer), typeof(PopsicleJuiceVFX));
            SceneObjects.Set(juice.GetComponent<PopsicleJuiceVFX>(), "juiceMap", new Texture2D());
            SceneObjects.Set(parts, "juiceMeshFilter", juice.GetComponent<MeshFilter>());
            SceneObjects.Set(parts, "juiceMeshRenderer", juice.GetComponent<MeshRenderer>());
            for (int colorID = 0; colorID < 2; colorID++)
            {
                // Two fillers under the juice take colour IDs 0 and 1, the same two IDs the cone's
                // slots use.
                SceneObjects.Set(SceneObjects.Add($"Prefabs/Popsicle/Content/Juice/Fill {colorID}", typeof(Filler)).GetComponent<Filler>(), "colorID", colorID);
            }
            GameObject moldPart = SceneObjects.Add("Prefabs/Popsicle/Content/Mold", typeof(MeshFilter), typeof(MeshRenderer));
            SceneObjects.Set(parts, "moldMeshFilter", moldPart.GetComponent<MeshFilter>());
            SceneObjects.Set(parts, "moldMeshRenderer", moldPart.GetComponent<MeshRenderer>());
            // The popsicle stick and the frozen yogurt stick are built the same way by Stick, each
            // at its own path.
            SceneObjects.Set(parts, "popsicleStick", Stick("Prefabs/Popsicle/Content/Stick"));
            SceneObjects.Set(parts, "frozenYogurtStick", Stick("Prefabs/Popsicle/Content/FrozenYogurtStick"));
            GameObject frozenYogurt = SceneObjects.Add("Prefabs/Popsicle/Content/FrozenYogurt", typeof(MeshRenderer));
            // The frozen yogurt starts inactive.
            frozenYogurt.SetActive(false);
            SceneObjects.Set(parts, "frozenYogurtMeshRenderer", frozenYogurt.GetComponent<MeshRenderer>());
            GameObject ornament = SceneObjects.Add("Prefabs/Popsicle/Content/Ornament", typeof(MeshFilter), typeof(MeshRenderer));
            SceneObjects.Set(parts, "ornamentMeshFilter", ornament.GetComponent<MeshFilter>());
            SceneObjects.Set(parts, "ornamentMeshRenderer", ornament.GetComponent<MeshRenderer>());
        }

        /// <summary>
        /// Adds a stick at the path with a renderer, rigidbody, box collider and stick component,
        /// and returns the stick component. The collider starts disabled.
        /// </summary>
        private static PopsicleStick Stick(string path)
        {
            GameObject stick = SceneObjects.Add(path, typeof(MeshRenderer), typeof(Rigidbody), typeof(BoxCollider), typeof(PopsicleStick));
            stick.GetComponent<BoxCollider>().enabled = false;
            return stick.GetComponent<PopsicleStick>();
        }

        /// <summary>A station across the runway's five lanes, one row deep, with a trigger box over it.</summary>
        internal static GameObject Station(string name, Type type)
        {
            // The station's Entity component holds the grid size, so the station type must carry
            // one.
            GameObject station = Scenes.Surface("Prefabs/" + name, type, typeof(BoxCollider));
            SceneObjects.Set(station.GetComponent<Entity>(), "gridSize", new Vector2Int(5, 1));
            BoxCollider box = station.GetComponent<BoxCollider>();
            box.isTrigger = true;
            // A centre of (2.5, 1.5, 0.5) with a size of (5, 3, 1) spans x 0 to 5, y 0 to 3 and z
            // 0 to 1 from the station's origin. That covers the five lanes and one row.
            box.center = new Vector3(2.5f, 1.5f, 0.5f);
            box.size = new Vector3(5f, 3f, 1f);
            return station;
        }

        /// <summary>The station's label, a 3-D text above it.</summary>
        internal static GameObject Label(GameObject station, string field)
        {
            // The label is a TextMeshPro child named Label at the station's own path, handed to
            // the given field of its Entity. The station is returned so calls can chain, as in
            // Label(Station(...)).
            SceneObjects.Set(station.GetComponent<Entity>(), field, SceneObjects.Add(SceneObjects.PathOf(station) + "/Label", typeof(TextMeshPro)).GetComponent<TextMeshPro>());
            return station;
        }
    }
}
