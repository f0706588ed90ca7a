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
		}

		private void Start()
		{
		}

		/// <summary>
		/// Unity calls OnEnable and OnDisable each time the object turns on or off, so they may run
		/// many times.
		/// </summary>
		private void OnEnable()
		{
		}

		private void OnDisable()
		{
		}

		private void OnPopsicleSelected(int popsicleID)
		{
		}

		private void OnPopsicleUnlocked(int popsicleID)
		{
		}

		private void Unlock()
		{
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
