/*
 * One dev panel button. Setup shows the title, adding "(invalid)" when IsValid rejects the action,
 * and replaces any earlier click listener with one that dispatches the action.
 */
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Development.Implementation.DevButtons
{
	public class DevButton : MonoBehaviour
	{
		[SerializeField] private Text title;
		[SerializeField] private Button button;

		public void Setup(string titleText, UnityAction action)
		{
			title.text = action.IsValid() ? titleText : titleText + " (invalid)";

			button.onClick.RemoveAllListeners();

			button.onClick.AddListener(() => action.Dispatch());
		}
	}
}
