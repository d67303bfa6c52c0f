/*
 * Forwards analytics to the AppsFlyer SDK. Initialize sets debug mode, the app id from
 * Application.identifier, the dev key, and the device unique identifier as the customer user id.
 * Events are sent as rich events, with every parameter value turned into a string.
 */
using System.Collections.Generic;
using System.Linq;
using H.Common.Analytics;
using H.Common.LevelMonitoring.Meta;
using H.Extensions;
using H.Framework.Config;
using H.LevelMonitoring.Meta;
using UnityEngine;

namespace H.Framework.Analytics
{
	public class AppsFlyerAnalyticsService : IAnalyticsService
	{
		public void Initialize(AnalyticsConfig config)
		{
			var afConfig = config.AppsFlyerConfig;

			AppsFlyer.setIsDebug(afConfig.IsDebugMode);
			AppsFlyer.setAppID(Application.identifier);
			AppsFlyer.init(afConfig.GetDevKey);
			AppsFlyer.setCustomerUserID(SystemInfo.deviceUniqueIdentifier);
		}
		
		public void LogCustomEvent(CustomEventData eventData)
		{
			// A custom event is sent only when the AppsFlyer bit is set in TargetAnalytics. For
			// example, a target of AppsFlyer combined with another flag passes, while a target
			// without the AppsFlyer bit returns here.
			if((eventData.TargetAnalytics & AnalyticsTarget.AppsFlyer) != AnalyticsTarget.AppsFlyer)
				return;
			
			AppsFlyer.trackRichEvent(eventData.EventName, GetAsStringDict(eventData.AdditionalParameters));
		}

		public void LogMonetizeEvent(Dictionary<string, object> eventData, long cents)
		{
			// Copying the dictionary keeps "price" out of the caller's data. A "price" key that is
			// already present makes Add throw.
			var data = eventData.ToDictionary(d => d.Key, d => d.Value);
			data.Add("price",cents);
			AppsFlyer.trackRichEvent("monetization", GetAsStringDict(data));
		}

		private Dictionary<string, string> GetAsStringDict(Dictionary<string, object> eventData)
		{
			// Null values stay null; every other value is converted with ToString.
			return eventData.Select(x => x)
							.ToDictionary(a => a.Key, a => a.Value == null ? null : a.Value.ToString());
		}
	}
}
