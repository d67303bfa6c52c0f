/*
 * Sends analytics events to Firebase Analytics by converting the event's parameter map into a
 * Parameter array; monetization events are logged the same way as ordinary ones.
 */
using Firebase.Analytics;
using UnityEngine;

namespace CalsaLio.Analytics.Services
{
    public class FirebaseAnayticsService : IAnalyticsService
    {
        public void LogEvent(AnalyticsEvent e)
        {
            FirebaseAnalytics.LogEvent(e.EventName, GetParameters(e));
        }

        public void LogMonetizationEvent(MonetizationAnalyticsEvent e)
        {
            FirebaseAnalytics.LogEvent(e.EventName, GetParameters(e));
        }
        
        private static Parameter[] GetParameters(AnalyticsEvent e)
        {
            var parameters = new Parameter[e.parameters.Count];
            var index = 0;
            // The index advances for every entry, so the array matches the map's size and
            // enumeration order.
            foreach (var pair in e.parameters)
            {
                if (pair.Value is bool)
                {
                    // Booleans are sent as their text, True or False.
                    parameters[index] = new Parameter(pair.Key, pair.Value.ToString());
                }
                else if (pair.Value is string)
                {
                    parameters[index] = new Parameter(pair.Key, (string)pair.Value);
                }
                else if (pair.Value is int)
                {
                    parameters[index] = new Parameter(pair.Key, (int)pair.Value);
                }
                else if (pair.Value is double)
                {
                    parameters[index] = new Parameter(pair.Key, (double)pair.Value);
                }
                else
                {
                    // Unlisted types such as float or long are only reported as an error, and
                    // their array slot stays null.
                    Debug.LogErrorFormat("[FirebaseAnalytics] Incorrect type: {0}.", pair.Value.GetType());
                }
                index++;
            }
            return parameters;
        }
    }
}
