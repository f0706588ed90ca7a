/*
 * Abstract base for editor views. Each subclass supplies a ViewName and may handle cancel and key
 * presses. Every view announces itself through the static ViewEnabled and ViewDisabled actions
 * whenever Unity enables or disables it.
 */
namespace Main.LevelEditor.UI {
	[Il2CppDummyDll.TokenAttribute(Token = "0x200015B")]
	public abstract class EditorView : UnityEngine.MonoBehaviour {
		[Il2CppDummyDll.TokenAttribute(Token = "0x400072C")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x0")]
		public static System.Action<EditorView> ViewEnabled;
		[Il2CppDummyDll.TokenAttribute(Token = "0x400072D")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x4")]
		public static System.Action<EditorView> ViewDisabled;

		[Il2CppDummyDll.TokenAttribute(Token = "0x17000148")]
		public abstract string ViewName { [Il2CppDummyDll.TokenAttribute(Token = "0x600090D")] get; }

		[Il2CppDummyDll.TokenAttribute(Token = "0x600090E")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x80F188", Offset = "0x80F188", VA = "0x80F188", Slot = "5")]
		public virtual void OnCancel() { }

		[Il2CppDummyDll.TokenAttribute(Token = "0x600090F")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x80F18C", Offset = "0x80F18C", VA = "0x80F18C", Slot = "6")]
		public virtual void OnKeyPressed(UnityEngine.KeyCode keyCode) { }

		/// <summary>
		/// A view shown or hidden tells the editor, which keeps the stack of views.
		/// </summary>
		protected virtual void OnEnable() {
			ViewEnabled?.Invoke(this);
		}

		/// <summary>
		/// Subclasses that override OnEnable or OnDisable must call the base method, or the view is
		/// not announced.
		/// </summary>
		protected virtual void OnDisable() {
			ViewDisabled?.Invoke(this);
		}
	}
}
