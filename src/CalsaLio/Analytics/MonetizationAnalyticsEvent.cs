/*
 * Analytics event that holds a cents amount as its cents parameter; it can be built only through
 * Create, because the constructor is private.
 */
namespace CalsaLio.Analytics
{
    public class MonetizationAnalyticsEvent : AnalyticsEvent
    {
        private const string CENTS_KEY = "cents";
        
        private MonetizationAnalyticsEvent(string eventName, int cents) : base(eventName)
        {
            parameters.Add(CENTS_KEY, cents);
        }
        
        /// <summary>
        /// Casts the stored value back to int and returns 0 if the key is absent.
        /// </summary>
        public int Cents => parameters.ContainsKey(CENTS_KEY) ? (int)parameters[CENTS_KEY] : 0;
        
        public static MonetizationAnalyticsEvent Create(string eventName, int cents)
        {
            return new MonetizationAnalyticsEvent(eventName, cents);
        }
    }
}
