/*
 * Contract taking general events and monetization events through separate methods.
 */
namespace CalsaLio.Analytics
{
    public interface IAnalyticsService
    {
        void LogEvent(AnalyticsEvent e);
        void LogMonetizationEvent(MonetizationAnalyticsEvent e);
    }
}
