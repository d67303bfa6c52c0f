/*
 * Keeps a loaded flag for each ad unit ID, set by the service's SDK callbacks, and answers whether
 * a placement is ready by checking that placement's unit.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Ads.Configs;
using CalsaLio.Ads.Data;
using KeyValuePair = System.Collections.Generic.KeyValuePair<string, bool>;

namespace CalsaLio.Ads.Services {
    public class AdsPlacementsStatus {
        public void SetPlacementStatus(string placement, bool status) => placementStatuses[placement] = status;

        public bool GetPlacementStatus(AdsProviderConfig config, AdPlacement adPlacement) {
            var placementID = config.GetAdPlacementData(adPlacement).ID;
            // A missing ID yields the default pair with a null key, which counts as not ready; a
            // rewarded unit must also be confirmed by the SDK.
            var pair = placementStatuses.FirstOrDefault(x => x.Key == placementID);

            if (adPlacement.IsRewarded()) 
                return IsPlacementReady(pair) && MoPubAndroid.HasRewardedVideo(placementID);
            
            return IsPlacementReady(pair);
        }

        private static bool IsPlacementReady(KeyValuePair pair) => !string.IsNullOrEmpty(pair.Key) && pair.Value;
        
        private readonly Dictionary<string, bool> placementStatuses = new Dictionary<string, bool>();
    }
}
