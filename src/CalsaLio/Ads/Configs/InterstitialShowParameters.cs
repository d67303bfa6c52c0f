/*
 * Holds two thresholds for an interstitial show, a float time and an int death count, editable in
 * the inspector and read-only from code.
 */
using System;
using UnityEngine;

namespace CalsaLio.Ads.Configs {
    [Serializable]
    public struct InterstitialShowParameters {
        [SerializeField] private float timeBeforeAdShown;
        [SerializeField] private int deathsBeforeAdShown;

        public float TimeBeforeAdShown => timeBeforeAdShown;
        public int DeathsBeforeAdShown => deathsBeforeAdShown;
    }
}
