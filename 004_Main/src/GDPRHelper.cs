using UnityEngine;

/// <summary>
/// Scene component exposing the consent prompt state from the MAX consent service.
/// </summary>
public class GDPRHelper : MonoBehaviour
{
    public static GDPRHelper Instance { get; private set; }
    
    public static bool GDPRPromptActive => MaxSdk.CmpService.HasSupportedCmp;

    public void Show(int? promptID = null)
    {
        // Facebook is only initialized when a supported consent platform exists; otherwise Show
        // does nothing.
        if (GDPRPromptActive)
            TorroRio.Facebook.Managers.FaceManager.Instance.InitializeFacebook();
    }
    
    private void Awake()
    {
        Instance = this;
    }
}
