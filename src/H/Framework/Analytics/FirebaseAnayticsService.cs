/*
 * Forwards analytics events to Firebase Analytics. Custom events pass only when flagged for
 * Firebase. Monetization data is logged under a fixed "monetization" event with the amount added
 * as "price". Both paths turn their dictionaries into Firebase Parameter arrays through the same
 * helper, which drops null values and stringifies the rest.
 */
using H.Common.Analytics;
using Firebase.Analytics;
using H.Framework.Config;
using System.Collections.Generic;
using System.Linq;

namespace H.Framework.Analytics
{
    public class FirebaseAnayticsService : IAnalyticsService
    {
        public void Initialize(AnalyticsConfig config)
        {
        }

        public void LogCustomEvent(CustomEventData eventData)
        {
            // Events without the Firebase bit in TargetAnalytics are skipped.
            if ((eventData.TargetAnalytics & AnalyticsTarget.Firebase) != AnalyticsTarget.Firebase)
                return;

            Parameter[] parameters = GetAsParametersArray(eventData.AdditionalParameters);
            FirebaseAnalytics.LogEvent(eventData.EventName, parameters);
        }

        public void LogMonetizeEvent(Dictionary<string, object> eventData, long cents)
        {
            // The copy lets "price" be added without changing the caller's dictionary. Add throws
            // if the input already has a "price" key.
            Dictionary<string, object> data = eventData
                .ToDictionary(d => d.Key, d => d.Value == null ? null : d.Value);
            data.Add("price", cents);

            Parameter[] parameters = GetAsParametersArray(data);
            FirebaseAnalytics.LogEvent("monetization", parameters);
        }

        /// <summary>
        /// Null values are skipped, and every other value becomes a string parameter via ToString.
        /// For example, {"level": 3, "mode": null, "price": 199} yields two parameters: level="3"
        /// and price="199".
        /// </summary>
        private static Parameter[] GetAsParametersArray(Dictionary<string, object> eventData)
        {
            List<Parameter> parameters = new List<Parameter>();
            foreach (var data in eventData)
            {
                if (data.Value != null)
                {
                    Parameter param = new Parameter(data.Key, data.Value.ToString());
                    parameters.Add(param);
                }
            }
            return parameters.ToArray();
        }
    }
}
