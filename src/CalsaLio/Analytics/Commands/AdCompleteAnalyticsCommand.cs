/*
 * Logs a video_finished monetization event for each ad completion, tagged with placement and
 * provider and flagged as rewarded or not.
 */
using CalsaLio.Ads.Data;
using CalsaLio.Analytics.Extensions;
using CalsaLio.Config;
using CalsaLio.Economy.Currency.Bonus;

namespace CalsaLio.Analytics.Commands {
    public class AdCompleteAnalyticsCommand : AnalyticsCommand {
        [Inject] private AdResultData resultData;
        [Inject] private IConfigService config;

        public override void Execute() {
            // The value is 1 except for a finished Currency video, which logs the bonus amount;
            // with an amount of 50, Finished logs 50 and Skipped logs 1.
            var amount = 1;
            if (resultData.placement == AdPlacement.Currency && resultData.result == AdResult.Finished) {
                amount = config.GetConfig<CurrencyBonusConfig>().amount;
            }

            analytics.LogEvent(Event("video_finished")
                .ST1("monetization")
                .ST2(resultData.placement.ToAnalytics())
                .ST3(resultData.provider)
                .Parameter("rewarded", resultData.placement.IsRewarded())
                .Value(amount));
        }
    }
}
