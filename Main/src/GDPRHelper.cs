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
    
    /// <summary>
    /// The player asking from the settings to see the privacy choices opens the consent dialog.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        Main.UIModule.Settings.GDPRViewRequestedByUser = LionStudios.Suite.GDPR.BribeNor.Show;
    }
}
