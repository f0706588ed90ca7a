// Stand-in for Cinemachine: a virtual camera sits at its Follow target plus its transposer's offset, and the brain puts its Camera where the live one (the active one of highest Priority) is, with its lens.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Cinemachine
{
    public struct LensSettings
    {
        public float FieldOfView;
    }

    public class CinemachineTransposer
    {
        public Vector3 m_FollowOffset = new Vector3(0f, 0f, -10f);
    }

    public class CinemachineVirtualCamera : MonoBehaviour
    {
        internal static readonly List<CinemachineVirtualCamera> Active = new List<CinemachineVirtualCamera>();

        public int Priority = 10;
        public Transform Follow;
        public LensSettings m_Lens = new LensSettings { FieldOfView = 60f };
        internal readonly CinemachineTransposer transposer = new CinemachineTransposer();

        public T GetCinemachineComponent<T>() where T : class
        {
            return this.transposer as T;
        }

        private void OnEnable()
        {
            Active.Add(this);
        }

        private void OnDisable()
        {
            Active.Remove(this);
        }
    }

    public class CinemachineBrain : MonoBehaviour
    {
        private void LateUpdate()
        {
            CinemachineVirtualCamera live = CinemachineVirtualCamera.Active.OrderByDescending(c => c.Priority).FirstOrDefault();
            if (live == null)
            {
                return;
            }
            if (live.Follow != null)
            {
                live.transform.position = live.Follow.position + live.transposer.m_FollowOffset;
            }
            this.transform.position = live.transform.position;
            Camera camera = this.GetComponent<Camera>();
            if (camera != null)
            {
                camera.fieldOfView = live.m_Lens.FieldOfView;
            }
        }
    }
}
