// Stand-in for the studio's Facebook SDK manager (TorroRio.Facebook): initializing is logged.
using UnityEngine;

namespace TorroRio.Facebook.Managers
{
    public class FaceManager
    {
        public static FaceManager Instance { get; } = new FaceManager();

        public void InitializeFacebook()
        {
            Debug.Log("Facebook: initialized");
        }
    }
}
