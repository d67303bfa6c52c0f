/*
 * Base for analytics commands: Event starts an event already filled with the shared player fields.
 */
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands {
    public abstract class AnalyticsCommand : HCommand {
        [Inject] protected AnalyticsEventFactory factory;
        [Inject] protected IAnalyticsService analytics;

        protected AnalyticsEvent Event(string eventName) => factory.CreateEvent(eventName);
    }
}
