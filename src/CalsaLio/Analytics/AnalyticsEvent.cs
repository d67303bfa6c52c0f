/*
 * An analytics event: its name and parameters in one dictionary, which the services send on. The
 * fluent setters add a parameter each; ST1 to ST3 are the category tags and Value the event's
 * number.
 */
using System.Collections.Generic;
using System.Linq;

namespace CalsaLio.Analytics
{
    public class AnalyticsEvent
    {
        /// <summary>
        /// The name lives in the same dictionary as the parameters under this key; ToString leaves
        /// it out, and a Parameter call using this name would replace it.
        /// </summary>
        private const string EVENT_NAME_KEY = "event_name";

        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        /// <summary>
        /// Protected so that Create is the public way in; subclasses can still pass their own event
        /// name.
        /// </summary>
        protected AnalyticsEvent(string eventName)
        {
            parameters.Add(EVENT_NAME_KEY, eventName);
        }

        public string EventName => (string) parameters[EVENT_NAME_KEY];

        public static AnalyticsEvent Create(string eventName)
        {
            return new AnalyticsEvent(eventName);
        }

        public AnalyticsEvent Parameter(string name, string value)
        {
            // Indexer assignment, unlike Add in the constructor, so setting a name twice keeps the
            // last value instead of throwing.
            parameters[name] = value;
            return this;
        }

        public AnalyticsEvent Parameter(string name, int value)
        {
            parameters[name] = value;
            return this;
        }

        public AnalyticsEvent Parameter(string name, bool value)
        {
            parameters[name] = value;
            return this;
        }

        public AnalyticsEvent Parameter(string name, float value)
        {
            // Widened to double so float and double parameters reach the services as one type;
            // 0.1f is stored as roughly 0.10000000149.
            parameters[name] = (double) value;
            return this;
        }

        public AnalyticsEvent Parameter(string name, double value)
        {
            parameters[name] = value;
            return this;
        }

        public AnalyticsEvent ST1(string value) => Parameter("st1", value);

        public AnalyticsEvent ST2(string value) => Parameter("st2", value);

        public AnalyticsEvent ST3(string value) => Parameter("st3", value);

        public AnalyticsEvent Value(int value) => Parameter("value", value);

        public override string ToString()
        {
            // The name comes first, then each other parameter as key: value;
            // Create("win").Value(3) prints "win {value: 3}".
            return EventName + " {" + string.Join(", ", parameters.Where(p => p.Key != EVENT_NAME_KEY).Select(p => p.Key + ": " + p.Value)) + "}";
        }
    }
}
