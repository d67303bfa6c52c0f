/*
 * Stores the AdMob application id and the rewarded, death and interstitial placement ids as a
 * serialized config asset that can be created from the editor's asset menu, and exposes them
 * through read-only properties.
 */
using H.Framework.Config;
using UnityEngine;

namespace H.Framework.Ads.AdMob
{
	[System.Serializable]
	[CreateAssetMenu(menuName = "Dorrania/Config/AdMob Config")]
	public class AdMobAdsConfig : CalsaLio.Config.AbstractConfig
	{
		/// <summary>
		/// Header attributes only group the fields under labels in the Unity inspector; they do not
		/// change what gets serialized.
		/// </summary>
		[Header("AppId")]
		[SerializeField]
		private string iOSAppID;
		[SerializeField]
		private string androidAppID;
		[Header("Android Placements")]
		[SerializeField]
		private string rewardedAdId;
		[SerializeField]
		private string deathAdId;
		[SerializeField]
		private string interstitialAdId;
		[Header("iOS Placements")]
		[SerializeField]
		private string iOSRewardedAdId;
		[SerializeField]
		private string iOSDeathAdId;
		[SerializeField]
		private string iOSInterstitialAdId;

		public string AppId
		{
			get { return androidAppID; }
		}

		public string RewardedAdId
		{
			get { return rewardedAdId; }
		}

		public string DeathAdId
		{
			get { return deathAdId; }
		}

		public string InterstitialAdId
		{
			get { return interstitialAdId; }
		}
	}
}
