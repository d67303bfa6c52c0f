/*
 * Fans analytics calls out to a fixed list of four services, built lazily on the first access to
 * either private property. Init stores the config and initializes every service. A custom event
 * gets its name added to its parameters before it reaches each service, while monetize events pass
 * through unchanged. The player id is read from one service that is picked out of the same list by
 * its type.
 */
using System.Collections.Generic;
using H.Common.Analytics;
using H.Common.LevelMonitoring.Interfaces;
using H.Framework.Config;

namespace H.Framework.Analytics
{
	public class AnalyticsModule
	{
		private AnalyticsConfig analyticsConfig;
		private DorraniaAnalyticsService dorraniaService;
		private List<IAnalyticsService> analyticsServices;

		private DorraniaAnalyticsService DorraniaService
		{
			get { InitializeModule(); return dorraniaService; }
		}

		private List<IAnalyticsService> AnalyticsServices
		{
			get { InitializeModule(); return analyticsServices; }
		}

		private void InitializeModule()
		{
			// The non-null list doubles as the initialized flag; the first access builds both the
			// list and the typed service reference.
			if(analyticsServices != null)
				return;

			analyticsServices = new List<IAnalyticsService>
			{
				new DorraniaAnalyticsService(),
				new TenjinAnalyticsService(),
				new FirebaseAnayticsService(),
				new AppsFlyerAnalyticsService()
			};

			dorraniaService = (DorraniaAnalyticsService)analyticsServices.Find(x => x is DorraniaAnalyticsService);
		}

		public void Init(AnalyticsConfig cfg)
		{
			analyticsConfig = cfg;

			AnalyticsServices.ForEach(x => x.Initialize(analyticsConfig));

			AppsFlyerAnalyticsService appsflyer = new AppsFlyerAnalyticsService ();
			appsflyer.Initialize (analyticsConfig);
		}

		internal void LogCustomEvent (CustomEventData eventData)
		{
			// This adds the event name to the caller's AdditionalParameters dictionary.
			// Dictionary.Add throws if that key is already present, for example when the same
			// eventData is logged twice.
			UpdateEventData(eventData.AdditionalParameters, eventData.EventName);

			AnalyticsServices.ForEach(x => x.LogCustomEvent(eventData));
		}

		internal void LogMonetizeEvent(Dictionary<string, object> eventData, long cents)
		{
			AnalyticsServices.ForEach(x => x.LogMonetizeEvent(eventData, cents));
		}

		internal string GetDorraniaPlayerID()
		{
			return DorraniaService.GetHBIID();
		}

		private void UpdateEventData(Dictionary<string, object> eventData, object eventName)
		{
			eventData.Add(AnalyticsConst.PARAM_NAME, eventName);
		}
	}
}
