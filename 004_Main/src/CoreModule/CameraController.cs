using Cinemachine;
using EPOOutline;
using UnityEngine;

namespace Main.CoreModule
{
    public class CameraController : MonoBehaviour
    {
        #region Fields
        /// <summary>
        /// A public static field, so any code can read or overwrite it; nothing here guards against
        /// a second instance.
        /// </summary>
        public static CameraController Instance;

        /// <summary>
        /// Offset edited in the Inspector and kept with the scene.
        /// </summary>
        [SerializeField] private Vector3 finishLineOffset;

        /// <summary>
        /// The base and end-of-level cameras are separate virtual cameras, and the brain blends
        /// between them.
        /// </summary>
        [SerializeField] private CinemachineVirtualCamera baseVirtualCam;
        [SerializeField] private CinemachineVirtualCamera eolVirtualCam;

        [SerializeField] private CinemachineBrain brain;

        [SerializeField] private Camera camera;
        [SerializeField] private Camera uICamera;

        [SerializeField] private Outliner outliner;

        /// <summary>
        /// Flag tracking whether the end-of-level view is active, kept apart from
        /// finishLineReached.
        /// </summary>
        private bool switchedToEOL;

        private CinemachineTransposer mainTransposer;

        private bool finishLineReached;

        private Transform baseCamFollow;
        private Transform eolCamFollow;
        #endregion Fields

        #region Properties

        public float FarClipPlane => default;
        public Camera UICamera => default;
        #endregion Properties

        #region UnityMethods
        public void EnableOutliner(bool isEnabled)
        {
        }

        /// <summary>
        /// Switches the view to the end-of-level camera.
        /// </summary>
        public void SwitchToEOLCam()
        {
        }

        private void Awake()
        {
        }

        private void Start()
        {
        }

        /// <summary>
        /// The OnEnable and OnDisable pair marks where handlers attached for the component's active
        /// lifetime are subscribed and released.
        /// </summary>
        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        private void OnPlayerStateUpdated(PlayerState state)
        {
        }

        private void Update()
        {
        }

        private void UpdateFOV()
        {
        }
        #endregion Unity Methods
    }
}
