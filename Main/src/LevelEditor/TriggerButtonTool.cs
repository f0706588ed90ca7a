/*
 * A level-editor tool that places trigger buttons on the Surface layer, sets their channel, and
 * moves or deletes the one it has selected. A grid click on an empty cell places a button on the
 * current channel, and a click on an existing button re-channels it. A drag grabs the button under
 * the start cell, previews it following the pointer, and commits the offset on release. The
 * selection lives in selectedEntity, and changes made through Select deselect the old entity
 * before marking the new one. Toggling the tool cycles the channel used by later clicks.
 */
using UnityEngine;
using Main.CoreModule;
using Main.LevelEditor;

namespace Main.LevelEditor {
	[Il2CppDummyDll.TokenAttribute(Token = "0x2000159")]
	public class TriggerButtonTool : Tool {
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000725")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xC")]
		private System.Type type;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000726")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x10")]
		private Entity selectedEntity;
		/// <summary>
		/// Channel given to placed or clicked buttons, 1 to 9, starting at 1 in Awake.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000727")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x14")]
		private int channel;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000728")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
		private Vector2Int grabPosition;
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000729")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x20")]
		private MapLayer mapLayer;
		[Il2CppDummyDll.TokenAttribute(Token = "0x17000144")]
		public override string Name {
			[Il2CppDummyDll.TokenAttribute(Token = "0x60008FC")]
			[Il2CppDummyDll.AddressAttribute(RVA = "0x67FB44", Offset = "0x67FB44", VA = "0x67FB44", Slot = "4")]
			get { return "Trigger Button"; }
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x17000145")]
		private int ID {
			[Il2CppDummyDll.TokenAttribute(Token = "0x60008FD")]
			[Il2CppDummyDll.AddressAttribute(RVA = "0x67FBAC", Offset = "0x67FBAC", VA = "0x67FBAC")]
			get { return (int)EntityID.TriggerButton; }
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x17000146")]
		private Vector2Int DefaultGridSize {
			[Il2CppDummyDll.TokenAttribute(Token = "0x60008FE")]
			[Il2CppDummyDll.AddressAttribute(RVA = "0x67FC28", Offset = "0x67FC28", VA = "0x67FC28")]
			get;
			[Il2CppDummyDll.TokenAttribute(Token = "0x60008FF")]
			[Il2CppDummyDll.AddressAttribute(RVA = "0x67FC3C", Offset = "0x67FC3C", VA = "0x67FC3C")]
			set;
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000900")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x67FC48", Offset = "0x67FC48", VA = "0x67FC48")]
		private void Awake() {
			DefaultGridSize = Vector2Int.one;
			mapLayer = MapLayer.Surface;
			channel = 1;
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000901")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x67FDB4", Offset = "0x67FDB4", VA = "0x67FDB4", Slot = "5")]
		public override void OnToolSelected() {
			// Forgets any selection left from an earlier use of the tool, so a drag or delete
			// cannot act on it.
			selectedEntity = null;
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000902")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x67FDC0", Offset = "0x67FDC0", VA = "0x67FDC0", Slot = "6")]
		/// <summary>
		/// Selecting the tool again moves on to the next channel (1 to 9).
		/// </summary>
		public override void OnToolToggled() {
			// 9 % 9 + 1 wraps 9 back to 1, and 4 gives 5.
			channel = channel % 9 + 1;
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000903")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x67FDEC", Offset = "0x67FDEC", VA = "0x67FDEC", Slot = "8")]
		public override void OnGridClick(Vector2Int position) {
			// An empty cell on the tool's layer gets a new button carrying the current channel,
			// and that button becomes the selection.
			if (EntitiesHandler.Instance.GetEntityAtCell(mapLayer, position) == null) {
				Select(Place(ID, position, new System.Collections.Generic.List<int> { channel }));
				return;
			}
			// A click on a trigger button puts it on the tool's channel.
			Entity entity = Find(ID, position);
			// Modify gets a zero move and a one-element channel list. If Find returns null for the
			// occupied cell, the click does nothing.
			if (entity != null) Select(Modify(entity, Vector2Int.zero, new System.Collections.Generic.List<int> { channel }));
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000904")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x6800F4", Offset = "0x6800F4", VA = "0x6800F4", Slot = "9")]
		public override void OnGridDragBegin(Vector2Int position) {
			// Dragging from a cell where Find returns null selects null, which clears the
			// selection, so the drag moves nothing.
			Select(Find(ID, position));
			grabPosition = position;
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000905")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x68064C", Offset = "0x68064C", VA = "0x68064C", Slot = "10")]
		public override void OnGridDrag(Vector2Int from, Vector2Int to) {
			if (selectedEntity == null) return;
			// Only the transform moves here, as a preview, and GridPosition is not changed. An
			// entity at (2,3), grabbed at (2,3) and dragged to (4,5), is drawn at (4,5).
			selectedEntity.transform.position = mapLayer.ToWorldPosition(selectedEntity.GridPosition + (to - grabPosition), selectedEntity.EntitySO.offset);
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000906")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x680B18", Offset = "0x680B18", VA = "0x680B18", Slot = "11")]
		/// <summary>
		/// The grabbed button moves by the drag, where its cells are free; otherwise it goes back.
		/// </summary>
		public override void OnGridDragEnd(Vector2Int from, Vector2Int to) {
			if (selectedEntity == null) return;
			// The preview is undone first, so the entity sits at its stored cell before Modify
			// applies the move.
			selectedEntity.transform.position = mapLayer.ToWorldPosition(selectedEntity.GridPosition, selectedEntity.EntitySO.offset);
			// A drag ending on the grab cell is not committed, and null is passed for the channel
			// list.
			if (to != grabPosition) Select(Modify(selectedEntity, to - grabPosition, null));
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000907")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x680BD4", Offset = "0x680BD4", VA = "0x680BD4", Slot = "12")]
		public override void OnDelete() {
			if (selectedEntity == null) return;
			Delete(selectedEntity);
			// Cleared so later drags or deletes do not reach the deleted entity.
			selectedEntity = null;
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000908")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x680CF4", Offset = "0x680CF4", VA = "0x680CF4")]
		public TriggerButtonTool() { }

		/// <summary>
		/// Deselects the old entity before marking the new one. Passing null just clears the
		/// selection, and passing the current entity deselects and then selects it again.
		/// </summary>
		private void Select(Entity entity) {
			if (selectedEntity != null) selectedEntity.Deselect();
			selectedEntity = entity;
			if (selectedEntity != null) selectedEntity.Select();
		}
	}
}
