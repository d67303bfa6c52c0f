/*
 * Sets the toggle from the stored ads consent before the base registration runs. On each change it
 * writes the new consent to PlayerConsents and passes it to the ads model, so both hold the same
 * value.
 */
using CalsaLio.Ads;
using CalsaLio.GDPR;
using CalsaLio.Strange;

namespace CalsaLio.Settings {
    public class AdsConsentToggleMediator : HToggleMediator<AdsConsentToggle> {
        [Inject]
        private IAdsModel adsModel;

        #region HToggleMediator Methods

        public override void OnRegister() {
            Setup(PlayerConsents.GetAdsConsent());
            base.OnRegister();
        }

        protected override void OnClick(bool value) {
            PlayerConsents.SetAdsConsent(value);
            adsModel.SetConsent(value);
        }

        #endregion
    }
}
