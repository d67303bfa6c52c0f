/*
 * Mediates the dev panel. On registration it builds the buttons, wires the time scale buttons and
 * fills build date and user ID. Each OnShow rebuilds the list from the custom actions model and
 * adds Close, so actions added later appear the next time the panel opens. Update rewrites the
 * time scale label every frame.
 */
using CalsaLio.Auth;
using CalsaLio.Development.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Development.Implementation.DevButtons
{
	public class DevButtonsMediator : HMediator<DevButtons>
	{
		[Inject] private IDevCustomActionsModel customActionsModel;
		[Inject] private IAuthService auth;

		public override void OnRegister()
		{
			RefreshButtons();

			view.increaseTimeScaleButton.onClick.AddListener(IncreaseTimeScale);
			view.decreaseTimeScaleButton.onClick.AddListener(DecreaseTimeScale);
			
			view.SetBuildDate(BuildDate.TryGetBuildDate());
			view.SetUidField(auth.UserID);
			
			view.OnShow += RefreshButtons;
		}

		public override void OnRemove()
		{
			view.OnShow -= RefreshButtons;
		}

		private void RefreshButtons()
		{
			view.ClearButtons();

			foreach (var action in customActionsModel.GetCustomActions())
			{
				view.PrepareButton(action.Key, action.Value);
			}
			
			view.PrepareButton("Close", Hide);
		}

		private void Update()
		{
			if (view != null)
			{
				var message = string.Format("TimeScale: {0:0.00}", Time.timeScale);
				view.SetTimeScaleText(message);
			}
		}

		private void IncreaseTimeScale()
		{
			// E.g. at 0.05 with a step of 0.1, decreasing asks for -0.05, which the clamp in
			// ChangeTimeScale turns into 0.
			ChangeTimeScale(Time.timeScale + view.TimeScaleChangeValue);
		}

		private void DecreaseTimeScale()
		{
			ChangeTimeScale(Time.timeScale - view.TimeScaleChangeValue);
		}

		private static void ChangeTimeScale(float value)
		{
			// Keeps the scale within 0 to 100; 0 stops scaled time.
			Time.timeScale = Mathf.Clamp(value, 0, 100);
		}
		
		private void Hide()
		{
			view.Hide();
		}
	}
}
