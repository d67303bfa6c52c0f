/*
 * An Inspector-facing holder for the developer tools: one prefab spawner per dev view plus the
 * soft currency amount, all read by DevelopmentContext.
 */
using System;
using CalsaLio.Development.Implementation.Activator;
using CalsaLio.Development.Implementation.Configs;
using CalsaLio.Development.Implementation.DevButtons;
using CalsaLio.Development.Implementation.FPS;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Development.Context
{
    public class DevelopmentContextView : HContextView<DevelopmentContext>
    {
        /// <summary>
        /// Each nested class closes PrefabSpawner over one view type, so it can be a serialized
        /// field of its own.
        /// </summary>
        [Serializable]
        private class DevPanelActivatorSpawner : PrefabSpawner<DevPanelActivator>
        {
        }

        [Serializable]
        private class DevButtonsSpawner : PrefabSpawner<Implementation.DevButtons.DevButtons>
        {
        }

        [Serializable]
        private class FPSCounterTextSpawner : PrefabSpawner<FPSCounterText>
        {
        }

        [Serializable]
        private class ConfigsWindowSpawner : PrefabSpawner<ConfigsWindow>
        {
        }
        
        [SerializeField]
        private DevPanelActivatorSpawner devPanelActivatorSpawner;
        [SerializeField]
        private DevButtonsSpawner devButtonsSpawner;
        [SerializeField]
        private FPSCounterTextSpawner fpsTextSpawner;
        [SerializeField]
        private ConfigsWindowSpawner configsWindowSpawner;
        
        [SerializeField]
        private int softCurrencyValue = 1000;

        /// <summary>
        /// A spawner is returned as its view type, which needs an implicit conversion declared by
        /// PrefabSpawner.
        /// </summary>
        public Implementation.DevButtons.DevButtons DevButtons => devButtonsSpawner;
        public FPSCounterText FPS => fpsTextSpawner;
        public ConfigsWindow ConfigsWindow => configsWindowSpawner;
        public int SoftCurrencyValue => softCurrencyValue;

        public void SpawnActivator()
        {
            // Only the activator spawner is initialised here; the other spawners are reached
            // through the properties above.
            devPanelActivatorSpawner.Init();
        }

        private void Awake()
        {
            // Destroy takes effect after the current frame's update, so the object is gone soon
            // after it awakes.
            Destroy(gameObject);
        }
    }
}
