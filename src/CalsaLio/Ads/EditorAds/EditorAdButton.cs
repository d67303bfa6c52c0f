/*
 * A button that carries a placement and a result; setting Result also writes the result's name
 * into the label, so the two stay in step.
 */
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Ads.EditorAds {
    public class EditorAdButton : HButton {
        [SerializeField] private Text resultName;

        private Data.AdResult result;

        public Data.AdPlacement Placement { get; set; }

        public Data.AdResult Result {
            get => result;
            set {
                result = value;
                resultName.text = result.ToString();
            }
        }
    }
}
