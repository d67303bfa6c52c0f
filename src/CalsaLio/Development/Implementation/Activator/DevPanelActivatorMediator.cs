/*
 * Watches clicks on the activator view and opens the dev buttons panel once ClicksCount clicks
 * fall within ClicksDelays of each other. Click times go into a ring buffer sized on registration.
 * The buffer is cleared on every scene load and after each activation, and clicks are ignored
 * while the panel is already active.
 */
using CalsaLio.Strange;
using CalsaLio.Development.Implementation.DevButtons;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
using System.Linq;

namespace CalsaLio.Development.Implementation.Activator
{
	public class DevPanelActivatorMediator : HMediator<DevPanelActivator>
	{
		[Inject] private IDevButtons devButtons;

		/// <summary>
		/// Ring buffer of recent click times; currentClickIndex is the slot the next click
		/// overwrites.
		/// </summary>
		private float[] clickTimes;
		private int currentClickIndex;

		public override void OnRegister()
		{
			clickTimes = new float[view.ClicksCount];
			ResetClicks();
			SceneManager.sceneLoaded += ResetOnSceneLoad;
			view.OnClick += OnClick;
		}

		private void ResetOnSceneLoad(Scene scene, LoadSceneMode mode)
		{
			ResetClicks();
		}

		private void ResetClicks()
		{
			currentClickIndex = 0;
			
			for (int i = 0; i < clickTimes.Length; i++)
			{
				// float.MinValue marks an empty slot, so max minus min stays huge until every slot
				// holds a real click.
				clickTimes[i] = float.MinValue;
			}
		}

		private void OnClick()
		{
			if (devButtons.IsActive)
			{
				return;
			}
			
			clickTimes[currentClickIndex] = UnityEngine.Time.timeSinceLevelLoad;
			currentClickIndex = (currentClickIndex + 1) % clickTimes.Length;

			if (ShouldActivate())
			{
				devButtons.Show();
				ResetClicks();
			}
		}

		private bool ShouldActivate()
		{
			var min = clickTimes.Min();
			var max = clickTimes.Max();

			// E.g. with 5 clicks and a delay of 2, clicks from 10.0 to 11.5 span 1.5 and activate.
			return max - min <= view.ClicksDelays;
		}

		public override void OnRemove()
		{
			SceneManager.sceneLoaded -= ResetOnSceneLoad;

			if (view != null)
			{
				view.OnClick -= OnClick;
			}
		}
	}
}
