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

        public float FarClipPlane => camera.farClipPlane;
        public Camera UICamera => uICamera;

        /// <summary>
        /// The lens of the base camera with one popsicle in the stack, and how much it widens for each
        /// popsicle more.
        /// </summary>
        private const float BaseFieldOfView = 60f;
        private const float FieldOfViewPerPopsicle = 1f;
        #endregion Properties

        #region UnityMethods
        public void EnableOutliner(bool isEnabled)
        {
            outliner.enabled = isEnabled;
        }

        /// <summary>
        /// Switches the view to the end-of-level camera.
        /// </summary>
        public void SwitchToEOLCam()
        {
            switchedToEOL = true;
            eolVirtualCam.Priority = baseVirtualCam.Priority + 1;
        }

        private void Awake()
        {
            Instance = this;
            mainTransposer = baseVirtualCam.GetCinemachineComponent<CinemachineTransposer>();
        }

        private void Start()
        {
            baseCamFollow = baseVirtualCam.Follow;
            eolCamFollow = eolVirtualCam.Follow;
        }

        /// <summary>
        /// The OnEnable and OnDisable pair marks where handlers attached for the component's active
        /// lifetime are subscribed and released.
        /// </summary>
        private void OnEnable()
        {
            Player.StateUpdated += OnPlayerStateUpdated;
        }

        private void OnDisable()
        {
            Player.StateUpdated -= OnPlayerStateUpdated;
        }

        /// <summary>
        /// The player stopping past the finish line ends the level: the end-of-level camera takes over.
        /// </summary>
        private void OnPlayerStateUpdated(PlayerState state)
        {
            if (state == PlayerState.Waiting && finishLineReached && !switchedToEOL)
            {
                SwitchToEOLCam();
            }
        }

        /// <summary>
        /// The base camera follows the run along the runway but not the steering across it; from the
        /// finish line on it keeps the finish-line offset. The end-of-level camera follows the player.
        /// </summary>
        private void Update()
        {
            Player player = Player.Instance;
            if (player == null) return;

            baseCamFollow.position = new Vector3(0f, 0f, player.Z);
            eolCamFollow.position = player.transform.position;
            if (!finishLineReached && player.FinishLineStepsCleared > 0)
            {
                finishLineReached = true;
                mainTransposer.m_FollowOffset = finishLineOffset;
            }
            UpdateFOV();
        }

        /// <summary>
        /// The lens widens with the stack, so the whole stack stays in view.
        /// </summary>
        private void UpdateFOV()
        {
            float target = BaseFieldOfView + (Player.Instance.Length - 1) * FieldOfViewPerPopsicle;
            baseVirtualCam.m_Lens.FieldOfView = Mathf.MoveTowards(baseVirtualCam.m_Lens.FieldOfView, target, 10f * Time.deltaTime);
        }
        #endregion Unity Methods
    }
}
