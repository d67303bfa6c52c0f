/*
 * Button that offers the currency bonus. Show stores the amount, activates the button, prints the
 * amount with no decimals and raises OnShow with it. Hide only deactivates it.
 */
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Economy.Currency.Bonus
{
	public class CurrencyBonusButton : HButton
	{
		public event UnityAction<int> OnShow;
		
		[SerializeField]
		private Text amountField;

		/// <summary>
		/// Keeps the last shown value after Hide.
		/// </summary>
		public int Amount { get; private set; }

		public void Show(int currencyAmount)
		{
			Amount = currencyAmount;
			
			gameObject.SetActive(true);
			amountField.text = currencyAmount.ToString("0");

			OnShow.Dispatch(currencyAmount);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
