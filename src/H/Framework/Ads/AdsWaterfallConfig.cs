/*
 * Holds an ordered list of ad service names as a serialized config asset.
 */
using System.Collections.Generic;
using H.Framework.Config;
using UnityEngine;

namespace H.Framework.Ads
{
	[System.Serializable]
	[CreateAssetMenu(menuName = "Dorrania/Config/Ads Waterfall config")]
	public class AdsWaterfallConfig : CalsaLio.Config.AbstractConfig
	{
#pragma warning disable 649
		/// <summary>
		/// Only Unity serialization writes this field, so warning 649 (field never assigned) is
		/// disabled around it.
		/// </summary>
		[SerializeField]
		private List<string> adsServicesOrder = new List<string>();
#pragma warning restore 649

		public List<string> AdsServicesOrder
		{
			get { return adsServicesOrder; }
		}
	}
}
