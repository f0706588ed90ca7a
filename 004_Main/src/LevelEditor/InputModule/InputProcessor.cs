using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Main.CoreModule;

namespace Main.LevelEditor.InputModule {
	/// <summary>
	/// Central input source for the editor. DefaultExecutionOrder sets when its Update runs
	/// relative to other scripts, so listeners see this frame's input.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x2000160")]
	[Il2CppDummyDll.AttributeAttribute(Name = "DefaultExecutionOrder", RVA = "0x2E02D8", Offset = "0x2E02D8")]
	public class InputProcessor : MonoBehaviour {
		/// <summary>
		/// Every event here is static. Any subscriber must unsubscribe when it is disabled or
		/// destroyed, or the delegate keeps it alive across scene loads.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000755")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x0")]
		public static System.Action<int, Vector2> MouseClick;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000756")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x4")]
		public static System.Action<KeyCode> KeyPressed;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000757")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x8")]
		public static System.Action Delete;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000758")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xC")]
		public static System.Action Cancel;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000759")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x10")]
		public static System.Action Undo;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400075A")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x14")]
		public static System.Action Redo;
		/// <summary>
		/// Grid events carry cell coordinates, not screen positions.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x400075B")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
		public static System.Action<Vector2Int> GridClick;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400075C")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x1C")]
		public static System.Action<Vector2Int> GridDragBegin;
		/// <summary>
		/// GridDrag and GridDragEnd pass the start cell first and the current cell second.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x400075D")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x20")]
		public static System.Action<Vector2Int, Vector2Int> GridDrag;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400075E")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x24")]
		public static System.Action<Vector2Int, Vector2Int> GridDragEnd;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400075F")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x28")]
		public static System.Action<Entity> EntityHighlighted;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000760")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x2C")]
		public static System.Action<Entity> EntityClicked;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000761")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x30")]
		public static System.Action<Vector2> ContextualMenuInvoked;
		/// <summary>
		/// Only keys in this list are checked. A key that isn't listed never raises KeyPressed.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000762")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xC")]
		[UnityEngine.SerializeField]
		private List<KeyCode> supportedKeyCodes;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000763")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x10")]
		private EventSystem eventSystem;
		/// <summary>
		/// isMBActive, deltas and lastPositions are kept as parallel lists, one entry per mouse
		/// button. They must stay the same length.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000764")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x14")]
		private List<bool> isMBActive;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000765")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
		private List<Vector2> deltas;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000766")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x1C")]
		private List<Vector2> lastPositions;
		/// <summary>
		/// Set while the left button is held over the grid. It separates a grid drag from UI
		/// clicks.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000767")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x20")]
		private bool lmbGridActive;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000768")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x24")]
		private Vector2Int gridStartPosition;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000769")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x2C")]
		private Vector2Int gridEndPosition;
		/// <summary>
		/// Screen position where the left button went down. It is compared with later positions to
		/// decide whether the press is a drag.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x400076A")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x34")]
		private Vector2 lmbStartPosition;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400076B")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x3C")]
		private float mmbZWorldDelta;
		/// <summary>
		/// When true, release should end a drag rather than count as a click.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x400076C")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x40")]
		private bool lmbIsDrag;

		/// <summary>
		/// Static snapshot of input that any script can read. Only this class or a subclass can set
		/// it.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x17000149")]
		public static InputData InputData {
			[Il2CppDummyDll.TokenAttribute(Token = "0x600091E")]
			[Il2CppDummyDll.AddressAttribute(RVA = "0x5E5D6C", Offset = "0x5E5D6C", VA = "0x5E5D6C")]
			get;
			[Il2CppDummyDll.TokenAttribute(Token = "0x600091F")]
			[Il2CppDummyDll.AddressAttribute(RVA = "0x5E5DD8", Offset = "0x5E5DD8", VA = "0x5E5DD8")]
			protected set;
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000920")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E5E78", Offset = "0x5E5E78", VA = "0x5E5E78")]
		private void Start() { }

		/// <summary>
		/// Update is the per-frame entry point for all input processing.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x6000921")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E5EFC", Offset = "0x5E5EFC", VA = "0x5E5EFC")]
		private void Update() { }

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000922")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E5F28", Offset = "0x5E5F28", VA = "0x5E5F28")]
		private void ProcessMouseInput() { }

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000923")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E6574", Offset = "0x5E6574", VA = "0x5E6574")]
		private void ProcessMouseToWorldInput() { }

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000924")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E6944", Offset = "0x5E6944", VA = "0x5E6944")]
		private void ProcessKeyboardInput() { }

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000925")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E6BA0", Offset = "0x5E6BA0", VA = "0x5E6BA0")]
		private void MapInput() { }

		/// <summary>
		/// Returns whether the conversion succeeded. Callers must check the result before using
		/// worldPosition, which is default when it fails.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x6000926")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E6F58", Offset = "0x5E6F58", VA = "0x5E6F58")]
		private bool ScreenToWorldPosition(Vector2 screenPosition, out Vector3 worldPosition) {
			worldPosition = default;
			bool result = default;
			return result;
		}

		/// <summary>
		/// Same contract as ScreenToWorldPosition: on false, gridPosition is default.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x6000927")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E71D8", Offset = "0x5E71D8", VA = "0x5E71D8")]
		private bool ScreenToGridPosition(Vector2 screenPosition, out Vector2Int gridPosition) {
			gridPosition = default;
			bool result = default;
			return result;
		}

		/// <summary>
		/// Returns true when the pointer is over a UI element. Grid input should be ignored then,
		/// so clicks on toolbar buttons don't also place objects.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x6000928")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E6E30", Offset = "0x5E6E30", VA = "0x5E6E30")]
		private bool IsPointerOverUIObject(Vector2 pointerPosition) {
			bool result = default;
			return result;
		}
	}
}
