/*
 * Signal sent with placement and provider each time an ad is shown.
 */
using CalsaLio.Ads.Data;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Signals {
    public class OnAdShowSignal : HSignal<AdShowData> { }
}
