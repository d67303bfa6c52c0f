/*
 * Holds the top-level advertising config: the Unity Ads game id plus references to the Vungle,
 * AdMob and Audience Network configs and the waterfall ordering. The ad services fetch it through
 * CalsaLio.Config.GetConfig<AdsConfig>() and read only the nested part they need.
 */
using H.Framework.Ads.AdMob;
using H.Framework.Ads.FBAudience;
using H.Framework.Config;
using UnityEngine;

namespace H.Framework.Ads
{
	[CreateAssetMenu(fileName = "AdsConfig.asset", menuName = "Dorrania/Config/AdsConfig")]
	public class AdsConfig : CalsaLio.Config.AbstractConfig
	{
		[SerializeField]
		private string androidAdsId;
		[SerializeField]
		private string iOSAdsId;
		[SerializeField]
		private VungleAdsConfig vungleAdsConfig;
		[SerializeField]
		private AdMobAdsConfig adMobAdsConfig;
		[SerializeField]
		private FBAudienceConfig fbAudienceConfig;
		[SerializeField]
		private AdsWaterfallConfig waterfallConfig;

		/// <summary>
		/// UnityAdsService treats a null or empty value here as a reason to skip initialization.
		/// </summary>
		public string AdsGameId
		{
			get { return androidAdsId; }
		}

		public AdsWaterfallConfig WaterfallConfig
		{
			get { return waterfallConfig; }
		}

		public VungleAdsConfig VungleAdsConfig
		{
			get { return vungleAdsConfig; }
		}

		public AdMobAdsConfig AdMobAdsConfig
		{
			get { return adMobAdsConfig; }
		}

		public FBAudienceConfig FbAudienceConfig
		{
			get { return fbAudienceConfig; }
		}
	}
}
