/*
 * Base consent dialog: Initialize loads the dialog's localized texts through the GDPRLocalization
 * component on the same GameObject, then Init binds the ad and analytics toggles to BribeNor's
 * consent values. Subclasses can override any member; here the consent properties report false.
 */
using LionStudios.Suite.GDPR;
using UnityEngine;

public class BaseGDPR : MonoBehaviour, IBribeNor
{
    [SerializeField] private Toggle adToggle;
    [SerializeField] private Toggle analyticsToggle;

    /// <summary>
    /// Loads the dialog's texts, then wires the toggles.
    /// </summary>
    public virtual void Initialize(UserStatus userStatus)
    {
        GetComponent<GDPRLocalization>().ParseStrings();
        Init();
    }

    public virtual bool CanShowGdpr { get; } = false;

    public virtual bool AdConsentGranted { get; } = false;

    public virtual bool AnalyticsConsentGranted { get; } = false;


    public virtual void Init()
    {
        // The getter goes in as a lambda, so each read returns BribeNor's current value.
        adToggle.Init(() => BribeNor.AdConsentGranted, BribeNor.SetAdConsent);
        analyticsToggle.Init(() => BribeNor.AnalyticsConsentGranted, BribeNor.SetAnalyticsConsent);
    }

    public virtual void OnGameStart()
    {
    }

    public virtual void ShowDynamic()
    {
        gameObject.SetActive(true);
    }
}
