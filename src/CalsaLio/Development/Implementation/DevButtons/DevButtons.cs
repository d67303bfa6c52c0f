/*
 * The dev panel view. It shows build date, user ID and time scale texts, holds the time scale
 * buttons and their step, and builds one pooled DevButton per action. Show activates the panel and
 * raises OnShow, which the mediator uses to rebuild the button list.
 */
using CalsaLio.Development.API;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using View = strange.extensions.mediation.impl.View;


namespace CalsaLio.Development.Implementation.DevButtons
{
	public class DevButtons : View, IDevButtons
	{
		[SerializeField] private Text buildDateField;
		[SerializeField] private Text uidField;
		[SerializeField] private Text timeScaleField;
		[SerializeField] private DevButtonsPool buttonsPool;
		public Button increaseTimeScaleButton;
		public Button decreaseTimeScaleButton;

		/// <summary>
		/// Amount added to or taken from Time.timeScale per press of the increase or decrease
		/// button.
		/// </summary>
		[SerializeField] private float timeScaleChangeValue = 0.1f;
		public float TimeScaleChangeValue => timeScaleChangeValue;

		/// <summary>
		/// Starts with an empty handler, so Invoke never meets a null delegate when nothing is
		/// subscribed.
		/// </summary>
		public event UnityAction OnShow = () => { };

		public void Show()
		{
			gameObject.SetActive(true);
			OnShow.Invoke();
		}

		public void SetBuildDate(string text)
		{
			buildDateField.text = text;
		}

		public void SetUidField(string text)
		{
			uidField.text = text;
		}

		public void SetTimeScaleText(string text)
		{
			timeScaleField.text = text;
		}

		public void ClearButtons()
		{
			buttonsPool.ReturnAllInstances();
		}

		public void PrepareButton(string title, UnityAction action)
		{
			var instance = buttonsPool.GetInstance();
			instance.Setup(title, action);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		/// <summary>
		/// activeSelf ignores parents, so this stays true while the object itself is enabled even
		/// under an inactive ancestor.
		/// </summary>
		public bool IsActive => gameObject.activeSelf;
	}
}
