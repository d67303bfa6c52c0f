/*
 * Groups the analytics settings in one config asset: HBI settings, AppsFlyer settings and a Tenjin
 * API key. The two nested settings classes are serialized inline inside this asset, not as
 * separate assets. Until they are changed in the inspector, the defaults are empty strings, debug
 * mode on and the INFO log level.
 */
using UnityEngine;

namespace H.Framework.Config
{
	[CreateAssetMenu(fileName = "AnalyticsConfig.asset", menuName = "Dorrania/Config/AnalyticsConfig")]
	public class AnalyticsConfig : CalsaLio.Config.AbstractConfig
	{
		[SerializeField, Header("HBI")]
		private HbiAnalyticsConfig hbiConfig;
		[SerializeField, Header("AppsFlyer")]
		private AppsFlyerAnalyticsConfig appsFlyerConfig;
		[SerializeField, Header("Tenjin")]
		private string tenjinApiKey;

		public HbiAnalyticsConfig HbiConfig
		{
			get { return hbiConfig; }
		}

		public AppsFlyerAnalyticsConfig AppsFlyerConfig
		{
			get { return appsFlyerConfig; }
		}
		
		public string TenjinApiKey
		{
			get { return tenjinApiKey; }
		}
	}

	/// <summary>
	/// [System.Serializable] lets Unity store this plain class inline inside the AnalyticsConfig
	/// asset.
	/// </summary>
	[System.Serializable]
	public class HbiAnalyticsConfig
	{
		[SerializeField]
		private string projectName = string.Empty;
		[SerializeField]
		private string sku = string.Empty;
		[SerializeField]
		private bool isDebugMode = true;
		[SerializeField]
		private dorrania.LogLevel logLevel = dorrania.LogLevel.INFO;
		
		public string ProjectName { get { return projectName; } }
		public string Sku { get { return sku; } }
		public bool IsDebugMode { get { return isDebugMode; } }
		public dorrania.LogLevel LogLevel { get { return logLevel; } }
	}

	[System.Serializable]
	public class AppsFlyerAnalyticsConfig
	{
		[SerializeField]
		private string devKey = string.Empty;
		[SerializeField]
		private bool isDebugMode = true;
		[SerializeField]
		private string iOSAppID = string.Empty;
		
		public bool IsDebugMode { get { return isDebugMode; } }
		/// <summary>
		/// Despite its name this is a property; AppsFlyerAnalyticsService.Initialize passes its
		/// value to AppsFlyer.init.
		/// </summary>
		public string GetDevKey { get { return devKey; } }
		public string IOSAppID { get { return iOSAppID; } }
	}
}
