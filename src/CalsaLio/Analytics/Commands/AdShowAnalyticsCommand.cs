/*
 * Logs a video_started monetization event each time an ad is shown, with placement, provider, a
 * rewarded flag and a value of 1.
 */
using CalsaLio.Ads.Data;
using CalsaLio.Analytics.Extensions;

namespace CalsaLio.Analytics.Commands {
    public class AdShowAnalyticsCommand : AnalyticsCommand {
        [Inject] private AdShowData showData;

        public override void Execute() {
            analytics.LogEvent(Event("video_started")
                .ST1("monetization")
                .ST2(showData.placement.ToAnalytics())
                .ST3(showData.provider)
                .Parameter("rewarded", showData.placement.IsRewarded())
                .Value(1));
        }
    }
}
