/*
 * Registers a dev action that fills the injected configs window with every loaded AbstractConfig,
 * sorted by ConfigID. It also sets the last remote config fetch time, logs each config as indented
 * JSON and then shows the window.
 */
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Development.Implementation.Configs;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace CalsaLio.Development.Implementation.Commands
{
	public class AddLogConfigsDevAction : DevActionCommand
	{
		[Inject] private ConfigsWindow configsWindow;
		
		protected override void AddCommand()
		{
			AddCustomAction("Log configs", LogConfigs);
		}

		private void LogConfigs()
		{
			// FindObjectsOfTypeAll also returns loaded assets that are not in any scene, so config
			// assets are found too.
			var configs = Resources.FindObjectsOfTypeAll<AbstractConfig>().OrderBy(x => x.ConfigID).ToArray();
			configsWindow.PopulateConfigs(configs);

			var fetchTime = FirebaseRemoteConfigService.LastFetchTime;
			configsWindow.SetLastFetch(fetchTime);
			
			foreach (var config in configs)
			{
				var jsonString = JsonUtility.ToJson(config, true);
				var message = string.Format("{0}: {1}\n\n", config.name, jsonString);
				Debug.Log(message);
			}

			configsWindow.Show();
		}
	}
}
