/*
 * Header button for one config in the configs window that folds and unfolds that config's text
 * blocks. Init rebinds the click and starts collapsed, and each toggle redraws the marker,
 * switches the texts and rebuilds the parent layout.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Development.Implementation.Configs
{
	[RequireComponent(typeof(Button))]
	public class ConfigButton : MonoBehaviour
	{
		private bool visible;
		
		private string configName;
		private List<Text> texts = new List<Text>();

		public void Init(string name, List<Text> texts)
		{
			this.texts = texts;
			configName = name;

			var button = GetComponent<Button>();
			
			// Clearing first keeps a pooled button from also toggling the texts bound by an
			// earlier Init.
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(ToggleTexts);
			
			SetTextEnabled(false);
		}

		private void ToggleTexts()
		{
			SetTextEnabled(!visible);
		}

		private void SetTextEnabled(bool value)
		{
			visible = value;
			
			GetComponentInChildren<Text>().text = configName + (visible ? " ■" : " ▼");

			foreach (var text in texts)
			{
				text.gameObject.SetActive(visible);
			}

			// Recomputes the parent layout at once, so the list resizes in the same frame as the
			// fold.
			LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform) transform.parent);
		}
	}
}
