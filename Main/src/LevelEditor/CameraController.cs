/*
 * Steers the level editor camera every frame from the editor's input data. A middle-mouse drag
 * both pans and rotates it, and scroll moves it along forward plus up. The orthographic size is
 * then recomputed from the local z, so any move along z also changes the zoom.
 */
using Main.InputModule;
using Main.LevelEditor.InputModule;
using UnityEngine;

namespace Main.LevelEditor
{
	public class CameraController : MonoBehaviour
	{
		private void Update()
		{
			this.Move();
			this.Dolly();
			this.Pivot();
		}

		private void Move()
		{
			InputData inputState = Main.LevelEditor.InputModule.InputProcessor.InputData;
			if (inputState.MMBActive)
			{
				// Pan speed grows with local z and screen width: a local z of -10 at width 1000
				// gives -2 per unit of drag delta.
				float horizontalSpeed = base.transform.localPosition.z * (0.2f * (float)Screen.width / 1000f);
				Vector3 horizontalTranslation = -inputState.MMBDelta.x * horizontalSpeed * base.transform.right;
				float verticalSpeed = 0.9f * (0.5f * ((float)Screen.height / 100f) / base.transform.GetComponent<Camera>().orthographicSize);
				Vector3 verticalTranslation = -inputState.MMBDelta.y * verticalSpeed * base.transform.up;
				base.transform.Translate(horizontalTranslation, Space.World);
				base.transform.Translate(verticalTranslation, Space.World);
			}
		}

		private void Dolly()
		{
			Camera camera = base.transform.GetComponent<Camera>();
			InputData inputState = Main.LevelEditor.InputModule.InputProcessor.InputData;
			if (inputState.MMBZWorldDelta != 0f)
			{
				Vector3 translation = (inputState.MMBZWorldDelta > 0f) ? (0.05f * base.transform.forward + 0.05f * base.transform.up) : (0.05f * -(base.transform.forward + base.transform.up));
				base.transform.Translate(translation, Space.World);
			}
			// The size is set every frame, not only on scroll. At screen height 1080 and local z
			// -10 it is 5 + 5.4 = 10.4.
			camera.orthographicSize = base.transform.localPosition.z * -0.5f + 0.5f * ((float)Screen.height / 100f);
		}

		private void Pivot()
		{
			InputData inputState = Main.LevelEditor.InputModule.InputProcessor.InputData;
			if (inputState.MMBActive)
			{
				Vector3 eulerAngles = base.transform.eulerAngles;
				// Turns 0.2 degrees per unit of drag; a vertical drag tilts against the delta's
				// sign.
				eulerAngles.y += 0.2f * inputState.MMBDelta.x;
				eulerAngles.x -= 0.2f * inputState.MMBDelta.y;
				base.transform.rotation = Quaternion.Euler(eulerAngles);
			}
		}

		[SerializeField]
		private Transform camTransform;
	}
}
