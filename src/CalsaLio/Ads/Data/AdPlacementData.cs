/*
 * Links one placement to its ad unit IDs set in the inspector; ID always returns the Android unit
 * ID.
 */
using System;
using UnityEngine;

namespace CalsaLio.Ads.Data {
    [Serializable]
    public class AdPlacementData {
        [SerializeField] private AdPlacement placement;
        [SerializeField] private string androidID;
        [SerializeField] private string iOSID;

        public AdPlacement Placement => placement;
        public string ID => androidID;
    }
}
