/*
 * Holds every AbstractConfig asset loaded from Resources, indexed by exact runtime type, and
 * overlays remote values onto those flagged IsRemote. Init loads and indexes the assets, applying
 * any remote values already available, then raises OnChanged. Each later remote change reapplies
 * all configs, one per frame, and raises OnChanged once at the end. GetConfig returns the shared
 * asset instances, so remotely applied values are seen by every holder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CalsaLio.Strange;
using CalsaLio.Utils;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Config
{
    [UsedImplicitly]
    public class ConfigService : IConfigService
    {
        [Inject]
        public OnConfigChangeSignal OnChanged { get; private set; }

        [Inject]
        private IRemoteConfigService remoteConfigService;

        private AbstractConfig[] configs;
        private Dictionary<Type, List<AbstractConfig>> configMap;

        public void Init()
        {
            Debug.Log("[Config] Initializing...");

            // Subscribing before remoteConfigService.Init means no change notification from the
            // first fetch is lost.
            remoteConfigService.OnChanged += OnRemoteChanged;
            remoteConfigService.Init();

            BuildConfigMap(Resources.LoadAll<AbstractConfig>(string.Empty));
            OnChanged.Dispatch();
        }

        public T GetConfig<T>() where T : AbstractConfig
        {
            Type typeofConfig = typeof(T);
            // The lookup uses the exact runtime type, so a config of a subclass of T is not found
            // through T.
            if (!configMap.ContainsKey(typeofConfig))
            {
                Debug.LogErrorFormat("Config of type: {0} not found.", typeofConfig.Name);
                return null;
            }

            // Several assets of one type are kept in load order, and this overload returns the
            // first.
            return configMap[typeofConfig][0] as T;
        }

        public T GetConfig<T>(string configID) where T : AbstractConfig
        {
            Type typeofConfig = typeof(T);
            if (!configMap.ContainsKey(typeofConfig))
            {
                Debug.LogErrorFormat("Config of type: {0} not found.", typeofConfig.Name);
                return null;
            }

            // Find returns the first config with that ID, or null if none matches.
            T config = configMap[typeofConfig].Find(x => x.ConfigID == configID) as T;
            if (config == null)
            {
                Debug.LogErrorFormat("Config with configID: {0} not found.", configID);
                return null;
            }

            return config;
        }

        private void BuildConfigMap(AbstractConfig[] configs)
        {
            Debug.LogFormat("[Config] Found {0} configs inside 'Resources/' folder.", configs.Length);
            this.configs = configs;

            configMap = new Dictionary<Type, List<AbstractConfig>>();

            foreach (AbstractConfig config in configs)
            {
                Type configType = config.GetType();

                if (config.IsRemote)
                {
                    remoteConfigService.TryApplyRemote(config);
                }

                if (!configMap.ContainsKey(configType))
                {
                    configMap[configType] = new List<AbstractConfig>();
                }

                configMap[configType].Add(config);
            }
        }

        private void OnRemoteChanged()
        {
            CoroutineManager.StartCoroutine(TryApplyRemoteCor());
        }

        private IEnumerator TryApplyRemoteCor()
        {
            // Every config is passed here, because TryApplyRemote itself skips the non-remote
            // ones.
            foreach (AbstractConfig config in configs)
            {
                remoteConfigService.TryApplyRemote(config);
                yield return new WaitForEndOfFrame();
            }

            OnChanged.Dispatch();
        }
    }
}
