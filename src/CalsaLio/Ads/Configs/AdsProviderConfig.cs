/*
 * Serializable settings for one ad provider: app IDs and a table of placements that can be looked
 * up by enum placement or by string ID.
 */
using System;
using System.Linq;
using CalsaLio.Ads.Data;
using UnityEngine;

namespace CalsaLio.Ads.Configs
{
    [Serializable]
    public class AdsProviderConfig
    {
        [SerializeField] private string androidAppID = default;
        [SerializeField] private string iOSAppID = default;
        [SerializeField] AdPlacementData[] placements = default;

        public string AppID => Application.platform == RuntimePlatform.IPhonePlayer ? iOSAppID : androidAppID;

        public AdPlacementData[] Placements => placements;

        /// <summary>
        /// FirstOrDefault returns the first match, so later duplicate entries are ignored. When
        /// nothing matches it returns the type's default.
        /// </summary>
        public AdPlacementData GetAdPlacementData(AdPlacement placement)
        {
            return placements.FirstOrDefault(data => data.Placement == placement);
        }

        public AdPlacementData GetAdPlacementData(string placementID)
        {
            return placements.FirstOrDefault(data => data.ID == placementID);
        }
    }
}
