/*
 * Holds the Audience Network placement ids for the four ad slots that FBAudienceService builds:
 * death, restart, continue and currency. The public properties return the Android placement
 * fields.
 */
using H.Framework.Config;
using UnityEngine;

namespace H.Framework.Ads.FBAudience
{
	[System.Serializable]
	[CreateAssetMenu(menuName = "Dorrania/Config/FBAudience Config")]
	public class FBAudienceConfig : CalsaLio.Config.AbstractConfig
	{
		[Header("Android Placements")]
		[SerializeField]
		private string androidDeathPlacement;
		[SerializeField]
		private string androidRestartPlacement;
		[SerializeField]
		private string androidContinuePlacement;
		[SerializeField]
		private string androidCurrencyPlacement;

		[Header("iOS Placements")]
		[SerializeField]
		private string iOSDeathPlacement;
		[SerializeField]
		private string iOSRestartPlacement;
		[SerializeField]
		private string iOSContinuePlacement;
		[SerializeField]
		private string iOSCurrencyPlacement;

		public string RestartPlacement { get { return androidRestartPlacement; } }


		public string DeathPlacement { get { return androidDeathPlacement; } }

		/// <summary>
		/// FBAudienceService uses this placement for the AdType.Rewarded slot.
		/// </summary>
		public string ContinuePlacement { get { return androidContinuePlacement; } }

		public string CurrencyPlacement { get { return androidCurrencyPlacement; } }
	}
}
