/*
 * Attaches RemoveAdsButtonMediator to every RemoveAdsButton view, so the mediator is created and
 * injected when such a view registers.
 */
using CalsaLio.Purchases.Implementation.RemoveAds;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Purchases.Commands {
    public class BindRemoveAdsButtonCommand : HBindCommand {
        public override void Execute() {
            mediationBinder.BindView<RemoveAdsButton>()
                .ToMediator<RemoveAdsButtonMediator>();
        }
    }
}
