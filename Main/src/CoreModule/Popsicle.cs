using System;
using System.Collections.Generic;
using System.Linq;
using Main.Gameplay.VisualSystem;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// One popsicle of the player's stack, made by the distributor to an order. Its look is the
    /// Resources/Popsicle prefab, under it; the stations change it through the methods below, and each
    /// change is announced by a static event that the effect hooks (PopsicleHook) filter by popsicle.
    /// </summary>
    public class Popsicle : MonoBehaviour
    {
        public static Action<Popsicle> OnInitialized;
        public static Action<Popsicle> OnJuiceAdded;
        public static Action<Popsicle> OnToppingAdded;
        public static Action<Popsicle> OnSauceAdded;
        public static Action<Popsicle> OnFruitAdded;
        public static Action<Popsicle> OnDelivered;
        public static Action<Popsicle> OnFreezed;
        public static Action<Popsicle> OnSquashed;
        public static Action<Popsicle> OnMelted;
        public static Action<Popsicle> OnRevived;
        public static Action<Popsicle> OnReachedEnd;
        public static Action<Popsicle, Ornament> OnOrnamentInserted;
        public static Action<Popsicle, Texture2D> OnBombTextureAdded;

        /// <summary>
        /// The centre the popsicle's fruits are thrown out from.
        /// </summary>
        public Transform physicalCenter;

        private PopsicleComponents components;
        private readonly List<MaterialColorType> colors = new List<MaterialColorType>();

        public PopsicleOrder Order { get; private set; }
        public PopsicleType PopsicleType { get; private set; }
        public PopsicleState State { get; private set; }
        public Fruit Fruit { get; private set; }
        public bool HasFruit { get; private set; }
        public Ornament Ornament { get; private set; }
        public Sauce? Sauce { get; private set; }
        public Topping? Topping { get; private set; }
        public FrozenYogurt? FrozenYogurt { get; private set; }
        public bool IsFrozen { get; private set; }
        public Texture2D BombTexture { get; private set; }
        public StickData Stick { get; } = new StickData();
        public StickInData StickIn { get; } = new StickInData();
        public SettingData Setting { get; } = new SettingData();

        /// <summary>
        /// The height of each layer of juice, bottom first; the bottom one is the empty mold.
        /// </summary>
        public List<float> JuiceLevel { get; set; } = new List<float> { 0f };
        /// <summary>
        /// Which of the stick's two colours each layer of juice has.
        /// </summary>
        public IList<MaterialColorType> Colors => colors;
        public float MeshPosition { get; private set; } = 0.58f;
        public float ContentPosition { get; private set; } = -0.03f;
        public float BiteRadius => 0.25f;
        /// <summary>
        /// How many toppings the popsicle has; the newest one is number ToppingIndex.
        /// </summary>
        public int ToppingIndex { get; private set; }
        public Transform FruitsContainer => components.FruitsContainer;
        public Renderer JuiceMeshRenderer => components.JuiceMeshRenderer;
        public Renderer MeshRenderer => components.GetPopsicleMeshRenderer(PopsicleType);

        /// <summary>
        /// Dresses the popsicle: its look goes under it, with the cup that juice dispensers fill, and
        /// a box that the stations it passes feel.
        /// </summary>
        public void Init(int index, PopsicleOrder order, PopsiclesDistributor distributor)
        {
            Order = order;
            components = Instantiate(Resources.Load<GameObject>("Popsicle"), transform).GetComponent<PopsicleComponents>();
            physicalCenter = components.GlobalContentTransform;
            gameObject.AddComponent<Cup>();
            gameObject.AddComponent<BoxCollider>().isTrigger = true;
            OnInitialized?.Invoke(this);
        }

        public Component GetVFXComponentBase(PopsicleVFXComponentType componentType)
        {
            return MeshRenderer;
        }

        /// <summary>
        /// The colour of each layer of juice, from the material's primary and secondary colours.
        /// </summary>
        public void GetMaterialColor(Material material, out List<Color> materialColors)
        {
            materialColors = JuiceLevel.Select((level, i) => colors.Count == 0 ? Stick.PrimaryColor
                : colors[Math.Min(i, colors.Count - 1)] == MaterialColorType.PRIMARY ? Stick.PrimaryColor : Stick.SecondaryColor).ToList();
        }

        public void AddMeshPositionOffset(float offset)
        {
            MeshPosition += offset;
        }

        public void AddContentPositionOffset(float offset)
        {
            ContentPosition += offset;
        }

        /// <summary>
        /// A new topping's layers go on the popsicle's toppings.
        /// </summary>
        public Transform CreateToppingTransform()
        {
            ToppingIndex++;
            return Instantiate(Resources.Load<GameObject>("ToppingStack"), components.ToppingsContainer).transform;
        }

        /// <summary>
        /// A new layer of juice, in the stick's colours by turns; its effect fills it.
        /// </summary>
        public void AddJuice()
        {
            colors.Add(colors.Count % 2 == 0 ? MaterialColorType.PRIMARY : MaterialColorType.SECONDARY);
            JuiceLevel.Add(0f);
            OnJuiceAdded?.Invoke(this);
        }

        public void SetFrozenYogurt(FrozenYogurt frozenYogurt)
        {
            FrozenYogurt = frozenYogurt;
            components.FrozenYogurtMeshRenderer.gameObject.SetActive(true);
        }

        public void Freeze()
        {
            IsFrozen = true;
            OnFreezed?.Invoke(this);
        }

        public void SetFruit(Fruit fruit)
        {
            Fruit = fruit;
            HasFruit = true;
            OnFruitAdded?.Invoke(this);
        }

        public void AddTopping(Topping topping)
        {
            Topping = topping;
            OnToppingAdded?.Invoke(this);
        }

        public void AddSauce(Sauce sauce)
        {
            Sauce = sauce;
            OnSauceAdded?.Invoke(this);
        }

        public void AddOrnament(Ornament ornament)
        {
            Ornament = ornament;
            OnOrnamentInserted?.Invoke(this, ornament);
        }

        /// <summary>
        /// Handed over at the finish line.
        /// </summary>
        public void Deliver()
        {
            OnDelivered?.Invoke(this);
        }

        public void Melt()
        {
            State = PopsicleState.MELTED;
            OnMelted?.Invoke(this);
        }

        public void Squash()
        {
            OnSquashed?.Invoke(this);
        }

        public void Revive()
        {
            State = PopsicleState.SOLID;
            OnRevived?.Invoke(this);
        }

        public void AddBombTexture(Texture2D texture)
        {
            BombTexture = texture;
            OnBombTextureAdded?.Invoke(this, texture);
        }

        /// <summary>
        /// A freezer freezes the popsicles that pass through it.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            if (!IsFrozen && other.GetComponent<Freezer>() != null)
            {
                Freeze();
            }
        }

        public enum MaterialColorType
        {
            PRIMARY,
            SECONDARY,
        }

        /// <summary>
        /// The stick: its length along the popsicle and its two colours.
        /// </summary>
        public class StickData
        {
            public Vector4 Height = new Vector4(0f, 0.6f, 0f, 0f);
            public Color PrimaryColor = new Color(1f, 0.4f, 0.6f);
            public Color SecondaryColor = new Color(1f, 0.9f, 0.5f);
        }

        /// <summary>
        /// Where the stick goes into the popsicle.
        /// </summary>
        public class StickInData
        {
            public Vector4 MeshPosition = new Vector4(0f, 0.1f, 0f, 0f);
        }

        /// <summary>
        /// A popsicle's worth grows with the popsicle value upgrade.
        /// </summary>
        public class SettingData
        {
            public float Money = 10f * UpgradesUtils.GetPopsicleValue(UpgradesInfo.PopsicleValue);
        }
    }
}
