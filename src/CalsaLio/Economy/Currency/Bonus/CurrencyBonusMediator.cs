/*
 * Keeps the bonus button in step with the bonus model. The button starts hidden. It is shown with
 * the model's amount only when the model reports ready and a currency ad is loaded. It hides on
 * collect, on game restart and on click.
 */
using CalsaLio.Ads;
using CalsaLio.Ads.Data;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using UnityEngine.Events;

namespace CalsaLio.Economy.Currency.Bonus
{
	public class CurrencyBonusMediator : HButtonMediator<CurrencyBonusButton>
	{
		[Inject] private ICurrencyBonusModel currencyBonus;
		[Inject] private IAdsModel adsModel;
		[Inject] private GameRestartSignal gameRestart;

		public override void OnRegister()
		{
			base.OnRegister();

			gameRestart.AddListener(view.Hide);
			
			currencyBonus.OnCollect.AddListener(OnCollectBonus);
			currencyBonus.OnStatusChanged.AddListener(RefreshView);

			view.Hide();
		}

		private void OnCollectBonus(int amount)
		{
			view.Hide();
		}

		private void RefreshView(bool isEnabled)
		{
			// Readiness alone is not enough; without a loaded ad there is nothing for the click to
			// start.
			if (isEnabled && adsModel.IsAdReady(AdPlacement.Currency))
			{
				view.Show(currencyBonus.Amount);
			}
			else
			{
				view.Hide();
			}
		}

		protected override void OnClick()
		{
			// Clicking only starts the ad; the currency is added later, after a finished currency
			// ad.
			if(adsModel.IsAdReady(AdPlacement.Currency))
			{
				adsModel.TryShowAd(AdPlacement.Currency);
			}

			// Hides even when no ad was ready, so the button stays down until the next status
			// refresh shows it again.
			view.Hide();
		}

		public override void OnRemove()
		{
			base.OnRemove();

			gameRestart.RemoveListener(view.Hide);
			
			currencyBonus.OnCollect.RemoveListener(OnCollectBonus);
			currencyBonus.OnStatusChanged.RemoveListener(RefreshView);
		}
	}
}
