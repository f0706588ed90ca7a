/*
 * Points this object's Canvas at CameraController's UI camera on Start.
 */
using Main.CoreModule;
using UnityEngine;
using UnityEngine.UI;

namespace Main.UIModule
{
    public class MapCameraToCanvas : MonoBehaviour
    {
        void Start()
        {
            GetComponent<Canvas>().worldCamera = CameraController.Instance.UICamera;
        }
    }
}
