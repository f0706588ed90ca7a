/*
 * Connects the level editor's toolbar buttons to their tools: Awake gives eleven of the
 * ToolSelectionButton references the matching ToolKit<T>.Instance through SetTool. EditorScene
 * also writes these references by field name, deriving "triggerButtonButton" from "TriggerButton",
 * so renaming a bound field breaks that step. The bindings run in a fixed order. The first null
 * reference throws and leaves every later button without its tool.
 */
using UnityEngine;

namespace Main.LevelEditor.UI {
	/// <summary>
	/// Holds one serialized reference per tool selection button in the toolkit UI. Every button is
	/// assigned in the Unity inspector rather than looked up at runtime.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x200015D")]
	public class ToolKitGUIMapper : MonoBehaviour {
		/// <summary>
		/// These fields are only filled through the inspector. A button left unassigned there stays
		/// null.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x400072E")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xC")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton runwayButton;
		/// <summary>
		/// Awake reads only the eleven buttons it binds, so this field and the other unbound ones
		/// can be left unassigned without causing an error in this class.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x400072F")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x10")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton runwayHalfButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000730")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x14")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton runwayNarrowSideButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000731")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton runwayNarrowCenterButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000732")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x1C")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton runwayCenterHoleButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000733")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x20")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton juiceDispenserButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000734")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x24")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton iceCreamDispenserButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000735")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x28")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton chocoIceCreamDispenserButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000736")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x2C")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton frozenYogurtDispenserButton;
		/// <summary>
		/// Bound second in Awake, to ToolKit&lt;FinishLineTool&gt;.Instance. EditorScene fills it
		/// from the tool name "FinishLine".
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000737")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x30")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton finishLineButton;
		/// <summary>
		/// From here the list runs through placeable items and hazards.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000738")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x34")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton moldButton;
		/// <summary>
		/// Gets ToolKit&lt;TextureBombSpawnerTool&gt;.Instance in the tenth of Awake's eleven
		/// calls.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000739")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x38")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton textureBombSpawnerButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400073A")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x3C")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton coinButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400073B")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x40")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton iceCreamConeButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400073C")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x44")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton frozenYogurtButton;
		/// <summary>
		/// Receives ToolKit&lt;SpikeTool&gt;.Instance in the last Awake call, so a null in any
		/// field bound earlier leaves this button without a tool.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x400073D")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x48")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton spikeButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400073E")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x4C")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton freezerWholeButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400073F")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x50")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton freezerHalfButton;
		/// <summary>
		/// Bound to ToolKit&lt;ToppingDispenserTool&gt;.Instance, ninth in Awake's order.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000740")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x54")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton toppingDispenserButton;
		/// <summary>
		/// Bound to ToolKit&lt;SauceDispenserTool&gt;.Instance, eighth in Awake's order.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000741")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x58")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton sauceDispenserButton;
		/// <summary>
		/// Bound to ToolKit&lt;DippingPoolHalfTool&gt;.Instance, fourth in Awake's order.
		/// EditorScene also places it fourth on the toolbar, at x = 50 + 98 × 3 = 344.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000742")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x5C")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton dippingPoolHalfButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000743")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x60")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton ornamentInserterButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000744")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x64")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton powerUpDispenserButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000745")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x68")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton fruitsKitchenButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000746")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x6C")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton moldsRotatorButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000747")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x70")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton moldsTrackButton;
		/// <summary>
		/// Bound to ToolKit&lt;SpikesRotatorTool&gt;.Instance. On EditorScene's toolbar it sits at
		/// index 8, at x = 50 + 98 × 8 = 834.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000748")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x74")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton spikesRotatorButton;
		/// <summary>
		/// Bound to ToolKit&lt;SpikesSliderTool&gt;.Instance, sixth in Awake's order.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000749")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x78")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton spikesSliderButton;
		/// <summary>
		/// Bound to ToolKit&lt;SpikesGateTool&gt;.Instance, seventh in Awake, while EditorScene
		/// lists SpikesGate fifth.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x400074A")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x7C")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton spikesGateButton;
		/// <summary>
		/// Bound to ToolKit&lt;FlamethrowerTool&gt;.Instance, third in Awake's order.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x400074B")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x80")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton flamethrowerButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400074C")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x84")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton flamethrowersAlternatingButton;
		/// <summary>
		/// The trigger and lever buttons follow. Their receivers link to them by channel, as
		/// TriggerButtonTool does.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x400074D")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x88")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton triggerButtonButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400074E")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x8C")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton leverEmitterButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400074F")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x90")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton moldsPlatformTriggerReceiverButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000750")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x94")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton powerUpPlatformTriggerReceiverButton;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000751")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x98")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton bridgeTriggerReceiverButton;
		/// <summary>
		/// Unlike the fields above, this name has no Button suffix. It is still a
		/// ToolSelectionButton and is assigned the same way.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000752")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x9C")]
		[UnityEngine.SerializeField]
		private ToolSelectionButton perpendicularRunwayLeverReceiver;

		/// <summary>
		/// Runs once before the first frame, when the serialized references above are already set.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x6000913")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x674494", Offset = "0x674494", VA = "0x674494")]
		private void Awake() {
			// Bound first, so a null here leaves all eleven buttons without their tools.
			triggerButtonButton.SetTool(ToolKit<TriggerButtonTool>.Instance);
			finishLineButton.SetTool(ToolKit<FinishLineTool>.Instance);
			flamethrowerButton.SetTool(ToolKit<FlamethrowerTool>.Instance);
			dippingPoolHalfButton.SetTool(ToolKit<DippingPoolHalfTool>.Instance);
			spikesRotatorButton.SetTool(ToolKit<SpikesRotatorTool>.Instance);
			spikesSliderButton.SetTool(ToolKit<SpikesSliderTool>.Instance);
			spikesGateButton.SetTool(ToolKit<SpikesGateTool>.Instance);
			sauceDispenserButton.SetTool(ToolKit<SauceDispenserTool>.Instance);
			toppingDispenserButton.SetTool(ToolKit<ToppingDispenserTool>.Instance);
			textureBombSpawnerButton.SetTool(ToolKit<TextureBombSpawnerTool>.Instance);
			// After this last call, every button EditorScene builds for the toolbar holds a tool.
			spikeButton.SetTool(ToolKit<SpikeTool>.Instance);
		}
	}
}
