/*
 * Moves its transform back along z while the player is reviving, and returns it to z = 0
 * otherwise, checking again every frame.
 */
using UnityEngine;

namespace Main.CoreModule
{
    public class RevivalGhostRunway : MonoBehaviour
    {
        [SerializeField] private GameObject content;

        private bool isActive;
        private float zMax;
        
        private void OnEnable()
        {
            zMax = FindObjectOfType<LevelManager>().zMax;
            Player.StateUpdated += OnPlayerStateUpdated;
        }

        private void OnDisable()
        {
            Player.StateUpdated -= OnPlayerStateUpdated;
        }

        private void OnPlayerStateUpdated(PlayerState state)
        {
            isActive = state == PlayerState.REVIVING;
        }

        private void LateUpdate()
        {
            var localPosition = transform.localPosition;
            // The offset is whole blocks of 10 past zMax. For example, zMax 37 gives floor(3.7) +
            // 1 = 4 blocks and z = -41. zMax is read only when the component is enabled.
            localPosition = new Vector3(localPosition.x, localPosition.y, isActive ? -(Mathf.Floor(zMax / 10f) + 1) * 10.25f : 0f);

            transform.localPosition = localPosition;
        }
    }
}
