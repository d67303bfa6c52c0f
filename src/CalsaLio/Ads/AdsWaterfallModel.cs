/*
 * Shows ads by trying providers in a rotating order taken from the waterfall config. Init stores
 * the config and services, initializes each service and subscribes to config changes. It then
 * builds the queue from ActiveProviders and hooks each service's completion event. TryShowAd
 * dispatches OnAdShow for the first provider that shows, and completions are forwarded through
 * OnAdComplete.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Ads.Configs;
using CalsaLio.Ads.Data;
using CalsaLio.Ads.Signals;
using CalsaLio.Config;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Ads
{
    [UsedImplicitly]
    public class AdsWaterfallModel : IAdsModel
    {
        [Inject] public OnAdShowSignal OnAdShow { get; private set; }
        [Inject] public OnAdCompleteSignal OnAdComplete { get; private set; }

        private AdsWaterfallConfig config;
        private IEnumerable<IAdsProviderService> services = new List<IAdsProviderService>();
        /// <summary>
        /// Providers in try order, limited to services whose ProviderID appears in ActiveProviders.
        /// The queue is rebuilt whenever the config changes.
        /// </summary>
        private readonly Queue<IAdsProviderService> providerQueue = new Queue<IAdsProviderService>();

        public void Init(AdsWaterfallConfig config, IEnumerable<IAdsProviderService> services)
        {
            // Unhooks the completion handler from the previously stored services before they are
            // replaced, so repeated Init calls don't register it twice.
            RemoveCallbacks();
            this.config = config;
            this.services = services;
            
            config.OnChanged += OnConfigChanged;

            foreach (var service in services)
            {
                Debug.LogFormat("[Ads] Initializing: {0}.", service.GetType().Name);
                service.Init(false);
            }

            RefreshActiveProviders();
            RegisterCallbacks();
        }

        public void SetConsent(bool consent)
        {
            foreach (var service in services)
            {
                service.SetConsent(consent);
            }
        }

        public bool IsAdReady(AdPlacement placement)
        {
            // A service counts only while it sits in the queue, so a provider left out of
            // ActiveProviders cannot make this true.
            return services.Any(service => service.IsAdReady(placement) && providerQueue.Contains(service));
        }
        
        public bool TryShowAd(AdPlacement placement)
        {
            // Each step moves the head to the tail before trying it, so the count stays fixed and
            // each provider is tried once. After a success, the next call starts with the
            // following provider. For example, [A,B,C] where B shows leaves [C,A,B].
            for (var i = 0; i < providerQueue.Count; i++)
            {
                var service = providerQueue.Dequeue();
                providerQueue.Enqueue(service);

                // Readiness is checked first, so TryShowAd is called only on a ready provider.
                var showed = service.IsAdReady(placement) && service.TryShowAd(placement);
                if (!showed) 
                    continue;
                
                OnAdShow.Dispatch(new AdShowData(placement, service.ProviderID));
                return true;
            }

            return false;
        }

        private void OnConfigChanged(AbstractConfig config)
        {
            RefreshActiveProviders();
        }

        private void RefreshActiveProviders()
        {
            providerQueue.Clear();

            foreach (var provider in config.ActiveProviders)
            {
                // IDs with no matching service are skipped, and the queue keeps the order of
                // ActiveProviders.
                var service = services.FirstOrDefault(s => s.ProviderID == provider);

                if (service != null)
                {
                    providerQueue.Enqueue(service);
                }
            }
        }

        private void RegisterCallbacks()
        {
            foreach (var service in services)
            {
                service.OnAdComplete += HandleOnAdComplete;
            }
        }

        private void RemoveCallbacks()
        {
            foreach (var service in services)
            {
                service.OnAdComplete -= HandleOnAdComplete;
            }
        }

        private void HandleOnAdComplete(AdResultData resultData)
        {
            Debug.LogFormat("[Ads] Ad complete: {0} from: {1}.", resultData.placement, resultData.provider);
            OnAdComplete.Dispatch(resultData);
        }
    }
}
