/*
 * Registers a dev action that gives the soft currency amount injected under
 * DevKeys.SoftCurrencyValue to HApi.AddSoftCurrency on each run.
 */
using CalsaLio.API;
using CalsaLio.Development.API;

namespace CalsaLio.Development.Implementation.Commands
{
	public class AddIncreseSoftCurrencyDevAction : DevActionCommand
	{
		[Inject(DevKeys.SoftCurrencyValue)]
		private int softCurrencyValue;

		protected override void AddCommand()
		{
			AddCustomAction("Add soft currency", AddSoftCurrency);
		}

		private void AddSoftCurrency()
		{
			HApi.AddSoftCurrency(softCurrencyValue);
		}
	}
}
