/*
 * Logs a collected reward as a gameplay result event, valued at the injected amount. It injects
 * the factory and service itself, so it carries the same shared fields.
 */
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands {
    public class CurrencyBonusCollectedAnalyticsCommand : HCommand {
        [Inject] private int amount;
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        public override void Execute() {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Gameplay.Result.REWARD_COLLECTED)
                .ST1(AnalyticsCategory.GAMEPLAY)
                .ST2(AnalyticsCategory.Gameplay.RESULT)
                .Value(amount));
        }
    }
}
