/*
 * Holds the Vungle app id and the placement ids as a config asset. The getters return the Android
 * fields, and GetPlacements packs the four placement ids into the array that VungleAdsService
 * passes to Vungle.init.
 */
using UnityEngine;

namespace H.Framework.Config
{
	[CreateAssetMenu(fileName = "VungleAdsConfig.asset", menuName = "Dorrania/Config/VungleAdsConfig")]
	public class VungleAdsConfig : CalsaLio.Config.AbstractConfig
	{
#pragma warning disable 649
		/// <summary>
		/// Only Unity serialization writes these fields, so warning 649 is disabled around them.
		/// </summary>
		[SerializeField]
		private string androidAppID;
		[SerializeField]
		private string androidRewardedPlacementID;
		[SerializeField]
		private string androidInterstitialPlacementID;
		[SerializeField]
		private string androidDeathInterstitialPlacementID;
		[SerializeField]
		private string androidCurrencyAdPlacementID;
		[SerializeField]
		private string iosAppID;
		[SerializeField]
		private string iOSRewardedPlacementID;
		[SerializeField]
		private string iOSInterstitialPlacementID;
		[SerializeField]
		private string iOSDeathInterstitialPlacementID;
		[SerializeField]
		private string iOSCurrencyAdPlacementID;
#pragma warning restore 649

		public string GetAppID()
		{
			return androidAppID;
		}

		/// <summary>
		/// The order is rewarded, interstitial, death interstitial, then currency, and a new array
		/// is built on each call. Inspector fields left empty go into the array unchanged.
		/// </summary>
		public string[] GetPlacements()
		{
			return new string[]{ GetRewardedPlacementID(),
								GetInterstitialPlacementID(),
								GetDeathInterstitialPlacementID(),
			                    GetCurrencyAdPlacementID()};
		}

		/// <summary>
		/// VungleAdsService maps AdType.Rewarded to this id, Restart to the interstitial id, Death
		/// to the death interstitial id and Currency to the currency id.
		/// </summary>
		public string GetRewardedPlacementID()
		{
			return androidRewardedPlacementID;
		}

		public string GetInterstitialPlacementID()
		{
			return androidInterstitialPlacementID;
		}

		public string GetDeathInterstitialPlacementID()
		{
			return androidDeathInterstitialPlacementID;
		}
		public string GetCurrencyAdPlacementID()
		{
			return androidCurrencyAdPlacementID;
		}
	}
}
