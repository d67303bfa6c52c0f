/*
 * A view with slots for a button prefab and a container to hold the buttons.
 */
using CalsaLio.Ads.Configs;
using CalsaLio.Ads.Data;
using CalsaLio.Config;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace CalsaLio.Ads.EditorAds {
    public class EditorAdView : strange.extensions.mediation.impl.View {
        [SerializeField] private EditorAdButton buttonPrefab;
        [SerializeField] private Transform buttonsContainer;

        /// <summary>
        /// Destroys its own GameObject on Awake, so the view never stays in a running scene.
        /// </summary>
        protected override void Awake() => Destroy(gameObject);
    }
}
