/*
 * Window that lists configs as collapsible entries. PopulateConfigs first returns all pooled
 * buttons and texts. It then takes a button for each config, plus text items that hold the
 * config's indented JSON split into chunks, so no single Text gets too long.
 */
using System.Collections.Generic;
using CalsaLio.Config;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Development.Implementation.Configs
{
	public class ConfigsWindow : MonoBehaviour
	{
		private const int MAX_TEXT_LENGHT = 10000;
		
		[SerializeField] private Text lastFetchText;
		[SerializeField] private ConfigButtonsPool buttonsPool;
		[SerializeField] private UITextsPool textsPool;

		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void PopulateConfigs(IEnumerable<AbstractConfig> configs)
		{
			RemoveOldData();
			
			foreach (var config in configs)
			{
				var button = buttonsPool.GetInstance();

				var texts = CreateTexts(config);
				button.Init(config.ConfigID, texts);
			}
		}

		public void SetLastFetch(string time)
		{
			lastFetchText.text = "Last fetch: " + time;
		}

		private List<Text> CreateTexts(AbstractConfig config)
		{
			var longTextList = new List<Text>();

			var configText = JsonUtility.ToJson(config, true);

			// Each chunk ends at the first newline at or after MAX_TEXT_LENGHT, so a chunk can run
			// past the limit to finish its line. The newline starts the next chunk, and with no
			// later newline the cut falls exactly at the limit. E.g. 25000 characters with the
			// first newline past 10000 at 10040 give a first chunk of 10040.
			while (configText.Length > 0)
			{
				string text;

				if (configText.Length >= MAX_TEXT_LENGHT)
				{
					var lastLineIndex = configText.IndexOf("\n", MAX_TEXT_LENGHT);

					if (lastLineIndex == -1)
					{
						lastLineIndex = MAX_TEXT_LENGHT;
					}
					
					text = configText.Substring(0, lastLineIndex);
				}
				else
				{
					text = configText;
				}

				configText = configText.Remove(0, text.Length);

				var item = textsPool.GetInstance();
				item.text = text;

				longTextList.Add(item);
			}

			return longTextList;
		}

		private void RemoveOldData()
		{
			// Returns what earlier calls took before new buttons and texts are drawn.
			buttonsPool.ReturnAllInstances();
			textsPool.ReturnAllInstances();
		}
	}
}
