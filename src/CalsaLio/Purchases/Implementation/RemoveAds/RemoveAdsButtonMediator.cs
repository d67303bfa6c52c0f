/*
 * Drives the remove-ads button. It is hidden on registration and re-checked on every
 * GameEndSignal, shows only when the purchases model reports the NoAds product available, and
 * hides again right after a click starts the purchase.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Purchases.API;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.RemoveAds {
    public class RemoveAdsButtonMediator : HButtonMediator<RemoveAdsButton> {
        [Inject]
        private IPurchasesModel purchasesModel;
        [Inject]
        private GameEndSignal gameEnd;

        #region HButtonMediator Methods

        public override void OnRegister() {
            base.OnRegister();
            gameEnd.AddListener(ShowConditionally);
            view.Hide(0f, true);
        }

        public override void OnRemove() {
            base.OnRemove();
            // Removing the listener here keeps it from outliving the view and calling Show or Hide
            // on it later.
            gameEnd.RemoveListener(ShowConditionally);
        }

        protected override void OnClick() {
            purchasesModel.BuyProduct(ProductIdType.NoAds);
            view.Hide(0f, true);
        }

        #endregion

        #region Methods

        private void ShowConditionally() {
            if (purchasesModel.IsProductAvailable(ProductIdType.NoAds)) {
                view.Show();
            } else {
                view.Hide(0f, true);
            }
        }

        #endregion
    }
}
