using LionStudios.Suite.GDPR;
using UnityEngine;

public class BaseGDPR : MonoBehaviour, IBribeNor
{
    public virtual void Initialize(UserStatus userStatus)
    {
    }

    /// <summary>
    /// These default to false, so a plain BaseGDPR never asks to show the dialog and reports no ad
    /// or analytics consent until a subclass overrides them.
    /// </summary>
    public virtual bool CanShowGdpr { get; } = false;

    public virtual bool AdConsentGranted { get; } = false;

    public virtual bool AnalyticsConsentGranted { get; } = false;


    public virtual void Init()
    {
    }

    public virtual void OnGameStart()
    {
    }

    public virtual void ShowDynamic()
    {
    }
}
