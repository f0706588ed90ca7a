/*
 * Turns Unity's raw mouse and keyboard state into editor events and a per-frame InputData
 * snapshot. Each Update runs four steps in a fixed order. The first tracks press, hold and
 * movement for each button. The second runs a button-0 gesture on the ground grid that ends as
 * either a click or a drag across cells. The third handles keyboard shortcuts, and the last builds
 * the snapshot, so it carries this frame's values. Listeners attach to the static actions, which
 * every instance shares. Start must run before the first Update because it creates the three
 * per-button lists that the loop depends on.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Main.CoreModule;

namespace Main.LevelEditor.InputModule {
	[Il2CppDummyDll.TokenAttribute(Token = "0x2000160")]
	[Il2CppDummyDll.AttributeAttribute(Name = "DefaultExecutionOrder", RVA = "0x2E02D8", Offset = "0x2E02D8")]
	public class InputProcessor : MonoBehaviour {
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
		[Il2CppDummyDll.TokenAttribute(Token = "0x400075B")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
		public static System.Action<Vector2Int> GridClick;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400075C")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x1C")]
		public static System.Action<Vector2Int> GridDragBegin;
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
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000762")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xC")]
		[UnityEngine.SerializeField]
		private List<KeyCode> supportedKeyCodes;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000763")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x10")]
		private EventSystem eventSystem;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000764")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x14")]
		private List<bool> isMBActive;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000765")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
		private List<Vector2> deltas;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000766")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x1C")]
		private List<Vector2> lastPositions;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000767")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x20")]
		private bool lmbGridActive;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000768")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x24")]
		private Vector2Int gridStartPosition;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000769")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x2C")]
		private Vector2Int gridEndPosition;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400076A")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x34")]
		private Vector2 lmbStartPosition;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400076B")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x3C")]
		private float mmbZWorldDelta;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400076C")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x40")]
		private bool lmbIsDrag;

		/// <summary>
		/// Rebuilt at the end of every Update, so readers see the latest frame's snapshot. The
		/// protected setter limits replacement to this class and subclasses.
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
		private void Start() {
			// Captured once. If no EventSystem exists at this point, IsPointerOverUIObject reports
			// false for the rest of the object's life.
			eventSystem = EventSystem.current;
			// Three entries each, one per mouse button 0, 1 and 2.
			isMBActive = new List<bool> { false, false, false };
			deltas = new List<Vector2> { Vector2.zero, Vector2.zero, Vector2.zero };
			lastPositions = new List<Vector2> { Vector2.zero, Vector2.zero, Vector2.zero };
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000921")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E5EFC", Offset = "0x5E5EFC", VA = "0x5E5EFC")]
		private void Update() {
			// The mouse step must come before MapInput, which packs the flags and deltas this step
			// just wrote.
			ProcessMouseInput();
			ProcessMouseToWorldInput();
			ProcessKeyboardInput();
			MapInput();
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000922")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E5F28", Offset = "0x5E5F28", VA = "0x5E5F28")]
		private void ProcessMouseInput() {
			Vector2 mousePosition = Input.mousePosition;
			for (int button = 0; button < isMBActive.Count; button++) {
				if (Input.GetMouseButtonDown(button)) {
					// Resetting the last position here makes the press frame's delta zero, so
					// movement made before the press is not counted.
					lastPositions[button] = mousePosition;
					MouseClick?.Invoke(button, mousePosition);
					// Button 1 also opens the contextual menu at the press position.
					if (button == 1) ContextualMenuInvoked?.Invoke(mousePosition);
				}
				isMBActive[button] = Input.GetMouseButton(button);
				// Delta is the pixel movement since the previous frame while the button is held.
				// For example, (100,50) last frame and (106,47) now gives (6,-3); a released
				// button reports zero.
				deltas[button] = isMBActive[button] ? mousePosition - lastPositions[button] : Vector2.zero;
				lastPositions[button] = mousePosition;
			}
			mmbZWorldDelta = Input.mouseScrollDelta.y;
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000923")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E6574", Offset = "0x5E6574", VA = "0x5E6574")]
		private void ProcessMouseToWorldInput() {
			Vector2 mousePosition = Input.mousePosition;
			// The && chain short-circuits, so a grid cell is computed only for presses off the UI,
			// and a gesture starts only if the ray also meets the ground.
			if (Input.GetMouseButtonDown(0) && !IsPointerOverUIObject(mousePosition) && ScreenToGridPosition(mousePosition, out gridStartPosition)) {
				lmbGridActive = true;
				lmbIsDrag = false;
				lmbStartPosition = mousePosition;
				// End starts equal to start, so the first GridDrag fires only once the pointer
				// reaches a different cell.
				gridEndPosition = gridStartPosition;
				EntityHighlighted?.Invoke(GetEntityAtCell(gridStartPosition));
			}
			if (!lmbGridActive) return;
			// A press that moves more than a few pixels is a drag; it reports each new cell.
			if (!lmbIsDrag && Vector2.Distance(mousePosition, lmbStartPosition) > 5f) {
				// The threshold is measured in screen pixels. Moving from (100,100) to (103,104)
				// is exactly 5 and stays a click, while (104,104) is about 5.66 and becomes a
				// drag.
				lmbIsDrag = true;
				GridDragBegin?.Invoke(gridStartPosition);
			}
			// Only a change of cell is reported, and a frame whose ray misses the ground keeps the
			// last cell.
			if (lmbIsDrag && ScreenToGridPosition(mousePosition, out Vector2Int cell) && cell != gridEndPosition) {
				gridEndPosition = cell;
				GridDrag?.Invoke(gridStartPosition, gridEndPosition);
			}
			// Release is detected by the button no longer being held, not by an up event, and the
			// gesture ends here in either outcome.
			if (!Input.GetMouseButton(0)) {
				lmbGridActive = false;
				if (lmbIsDrag) {
					GridDragEnd?.Invoke(gridStartPosition, gridEndPosition);
				} else {
					// A press that never passed the threshold counts as a click on the start cell,
					// even if the pointer drifted into a neighbouring cell within 5 pixels.
					GridClick?.Invoke(gridStartPosition);
					Entity entity = GetEntityAtCell(gridStartPosition);
					// EntityClicked fires only for an occupied cell, unlike EntityHighlighted.
					if (entity != null) EntityClicked?.Invoke(entity);
				}
			}
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000924")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E6944", Offset = "0x5E6944", VA = "0x5E6944")]
		private void ProcessKeyboardInput() {
			// A key in supportedKeyCodes that is also Delete or Escape raises both KeyPressed and
			// the dedicated action below.
			foreach (KeyCode keyCode in supportedKeyCodes) {
				if (Input.GetKeyDown(keyCode)) KeyPressed?.Invoke(keyCode);
			}
			// Only the left Control key is read, so undo and redo ignore the right one.
			bool control = Input.GetKey(KeyCode.LeftControl);
			if (Input.GetKeyDown(KeyCode.Delete)) Delete?.Invoke();
			if (Input.GetKeyDown(KeyCode.Escape)) Cancel?.Invoke();
			if (control && Input.GetKeyDown(KeyCode.Z)) Undo?.Invoke();
			if (control && Input.GetKeyDown(KeyCode.Y)) Redo?.Invoke();
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000925")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E6BA0", Offset = "0x5E6BA0", VA = "0x5E6BA0")]
		private void MapInput() {
			// Built after all other steps, from the current button flags, deltas and scroll
			// amount.
			InputData = new InputData(isMBActive, deltas, mmbZWorldDelta);
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000926")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E6F58", Offset = "0x5E6F58", VA = "0x5E6F58")]
		private bool ScreenToWorldPosition(Vector2 screenPosition, out Vector3 worldPosition) {
			worldPosition = default;
			// Where the ray through the point meets the ground (y = 0).
			Ray ray = Camera.main.ScreenPointToRay(screenPosition);
			// Rays nearly parallel to the ground are rejected before dividing by a direction.y
			// close to zero.
			if (Mathf.Abs(ray.direction.y) < 1e-5f) return false;
			float distance = -ray.origin.y / ray.direction.y;
			// A negative distance means the plane lies behind the camera along the ray, so there
			// is no hit.
			if (distance < 0f) return false;
			worldPosition = ray.origin + ray.direction * distance;
			return true;
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000927")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E71D8", Offset = "0x5E71D8", VA = "0x5E71D8")]
		private bool ScreenToGridPosition(Vector2 screenPosition, out Vector2Int gridPosition) {
			gridPosition = default;
			// Once a ground point exists, x is shifted by 2.5 and z by 0.5 before flooring. World
			// (0.2, 0, 3.6) becomes column floor(2.7) = 2 and row floor(4.1) = 4, so row n covers
			// z from n - 0.5 up to n + 0.5.
			if (!ScreenToWorldPosition(screenPosition, out Vector3 worldPosition)) return false;
			// The grid's five columns lie across the runway's centre line; a row is a unit of z.
			gridPosition = new Vector2Int(Mathf.FloorToInt(worldPosition.x + 2.5f), Mathf.FloorToInt(worldPosition.z + 0.5f));
			return true;
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000928")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x5E6E30", Offset = "0x5E6E30", VA = "0x5E6E30")]
		private bool IsPointerOverUIObject(Vector2 pointerPosition) {
			// A missing EventSystem makes every press count as off the UI.
			return eventSystem != null && eventSystem.IsPointerOverGameObject();
		}

		private static Entity GetEntityAtCell(Vector2Int cell) {
			// The Surface layer is checked first, so a cell occupied on both layers yields its
			// Surface entity. The result is null when both are empty.
			return EntitiesHandler.Instance.GetEntityAtCell(MapLayer.Surface, cell) ?? EntitiesHandler.Instance.GetEntityAtCell(MapLayer.Runway, cell);
		}
	}
}
