/*
 * Interstitial attempt for the Death placement, gated by IsDeathAdEnabled and the shared
 * thresholds.
 */
using CalsaLio.Ads.Data;

namespace CalsaLio.Ads.Commands
{
    public class TryShowDeathAdCommand : HInterstitialAdCommand
    {
        protected override AdPlacement AdPlacement => AdPlacement.Death;
        protected override bool AdEnabled => Config.IsDeathAdEnabled;
    }
}
