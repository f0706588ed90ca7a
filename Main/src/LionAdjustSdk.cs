/*
 * Plugs Adjust into the Lion core lifecycle and keeps the Adjust settings in one static field
 * shared by every instance. A static constructor fills in defaults, and ApplySettings replaces
 * them and then reruns OnInitialize. OnInitialize publishes the current object as Instance and
 * routes the AppLovin MAX init event to AdjustEventHandler. GetRevenueToken reads the shared
 * settings and picks the token for the current platform.
 */
using com.adjust.sdk;
using LionStudios.Suite.Analytics;
using LionStudios.Suite.Core;
using UnityEngine;
using UnityEngine.Purchasing;

public class LionAdjustSdk : ILionSdk, ILionSettingsProvider
{
	public static LionAdjustSdk Instance;

	/// <summary>
	/// Static, so every instance and GetSettings see the same object; it keeps the defaults set in
	/// the static constructor until ApplySettings runs.
	/// </summary>
	private static LionAdjustSdk.AdjustSettings _settings;

	private bool _isInitialized;

	public ILionSettingsInfo GetSettings()
	{
		return LionAdjustSdk._settings;
	}

	public string[] GetPrivacyLinks()
	{
		return new string[]
		{
			"https://privacy.example/privacy-policy"
		};
	}

	public int Priority
	{
		get
		{
			return 25;
		}
	}

	public bool IsInitialized()
	{
		return this._isInitialized;
	}

	public void OnInitialize(LionCoreContext ctx)
	{
		// Instance points at whichever object last ran OnInitialize, including reruns triggered by
		// ApplySettings.
		LionAdjustSdk.Instance = this;
		this._isInitialized = true;
		MaxSdkCallbacks.OnSdkInitializedEvent += this.OnMaxInitialized;
	}

	public void OnPreInitialize(LionCoreContext ctx)
	{
		Application.deepLinkActivated += delegate(string msg)
		{
			Debug.Log("Deeplink Info: " + msg);
		};
	}

	public void OnPostInitialize(LionCoreContext ctx)
	{
	}

	private void OnAdsRemovedNewPurchase(PurchaseEventArgs args)
	{
		AdjustEventHandler.OnAdsRemovedNewPurchase(args);
	}

	public void ApplySettings(ILionSettingsInfo newSettings)
	{
		// The cast throws InvalidCastException for any other ILionSettingsInfo type; a null passes
		// the cast and leaves GetRevenueToken to fail on its next call.
		LionAdjustSdk._settings = (LionAdjustSdk.AdjustSettings)newSettings;
		// Clears the flag and reruns OnInitialize on this plug-in, so settings may come before
		// the first initialization.
		this._isInitialized = false;
		this.OnInitialize(null);
	}

	public string GetRevenueToken()
	{
		// Every platform other than the iOS player, the editor included, gets the Android token.
		if (Application.platform != RuntimePlatform.IPhonePlayer)
		{
			return LionAdjustSdk._settings.androidRevenueEventToken;
		}
		return LionAdjustSdk._settings.iOSRevenueEventToken;
	}

	private void OnMaxInitialized(MaxSdkBase.SdkConfiguration sdkCfg)
	{
		AdjustEventHandler.OnMaxInitialized();
	}

	static LionAdjustSdk()
	{
		LionAdjustSdk.AdjustSettings adjustSettings = new LionAdjustSdk.AdjustSettings();
		adjustSettings.androidAppToken = "YOUR_ANDROID_APP_TOKEN";
		adjustSettings.iOSAppToken = "YOUR_IOS_APP_TOKEN";
		adjustSettings.androidRevenueEventToken = "YOUR_ANDROID_REVENUE_EVENT_TOKEN";
		adjustSettings.iOSRevenueEventToken = "YOUR_IOS_REVENUE_EVENT_TOKEN";
		adjustSettings.environment = AdjustEnvironment.Production;
		LionAdjustSdk._settings = adjustSettings;
	}

	public class AdjustSettings : ILionSettingsInfo
	{
		public string androidAppToken;

		public string iOSAppToken;

		public string androidRevenueEventToken;

		public string iOSRevenueEventToken;

		public AdjustEnvironment environment;
	}
}
