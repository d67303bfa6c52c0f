/*
 * Interstitial attempt for the Restart placement, gated by IsRestartAdEnabled and the shared
 * thresholds.
 */
using CalsaLio.Ads.Data;

namespace CalsaLio.Ads.Commands
{
    public class TryShowRestartAdCommand : HInterstitialAdCommand
    {
        protected override AdPlacement AdPlacement => AdPlacement.Restart;
        protected override bool AdEnabled => Config.IsRestartAdEnabled;
    }
}
