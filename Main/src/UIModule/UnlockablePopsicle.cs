using Main.CoreModule;
using UnityEngine;
using UnityEngine.UI;

namespace Main.UIModule
{
	/// <summary>
	/// The serialized id ties this object to one popsicle, so two copies sharing an id refer to the
	/// same item.
	/// </summary>
	public class UnlockablePopsicle : MonoBehaviour
	{
		public void Select()
		{
			PopsiclesMenu.Instance.SelectPopsicle(iD);
		}

		/// <summary>
		/// The popsicle the player starts with (id 0) and those unlocked can be picked; the one in
		/// use is marked.
		/// </summary>
		private void Start()
		{
			button.interactable = false;
			if (iD == 0 || ItemManager.Instance.IsUnlocked(new ItemInfo(ItemType.Popsicle, iD)))
				Unlock();
			OnPopsicleSelected(ItemManager.Instance.GetActiveItem(ItemType.Popsicle));
		}

		/// <summary>
		/// Unity calls OnEnable and OnDisable each time the object turns on or off, so they may run
		/// many times.
		/// </summary>
		private void OnEnable()
		{
			PopsiclesMenu.PopsicleSelected += OnPopsicleSelected;
			PopsiclesMenu.PopsicleUnlocked += OnPopsicleUnlocked;
		}

		private void OnDisable()
		{
			PopsiclesMenu.PopsicleSelected -= OnPopsicleSelected;
			PopsiclesMenu.PopsicleUnlocked -= OnPopsicleUnlocked;
		}

		private void OnPopsicleSelected(int popsicleID)
		{
			selectionObject.SetActive(popsicleID == iD);
		}

		private void OnPopsicleUnlocked(int popsicleID)
		{
			if (popsicleID == iD)
				Unlock();
		}

		/// <summary>
		/// Unlocked, the cell shows the popsicle's own look and can be picked.
		/// </summary>
		private void Unlock()
		{
			popsicleMR.material = popsicleMaterial;
			stickMR.material = stickMaterial;
			button.interactable = true;
		}

		 /// <summary>
		 /// Set in the Inspector and compared with nothing else shown here.
		 /// </summary>
		 [SerializeField]
		private int iD;

		 [SerializeField]
		private Material popsicleMaterial;

		 [SerializeField]
		private Material stickMaterial;

		 [SerializeField]
		private MeshFilter popsicleMF;

		 [SerializeField]
		private MeshRenderer popsicleMR;

		 [SerializeField]
		private MeshRenderer stickMR;

		 [SerializeField]
		private GameObject selectionObject;

		 [SerializeField]
		private Button button;
	}
}
