/*
 * Keeps the soft currency label in step with the economy model, showing the current amount at
 * registration and on each change. It deactivates the label when the config says to hide soft
 * currency.
 */
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Currency
{
    public class SoftCurrencyMediator : HMediator<SoftCurrencyView>
    {
        [Inject] private IEconomyModel economy;
        [Inject] private IConfigService configService;

        
        public override void OnRegister()
        {
            economy.OnSoftCurrency.AddListener(view.SetCurrency);
            InitializeView();
        }

        
        private void InitializeView()
        {
            EconomyConfig economyConfig = configService.GetConfig<EconomyConfig>();
            if (economyConfig.shouldHideSoftCurrency)
            {
                view.Hide();
            }

            // Set even when hidden, so the text is already current.
            view.SetCurrency(economy.SoftCurrency);
        }


        public override void OnRemove()
        {
            economy.OnSoftCurrency.RemoveListener(view.SetCurrency);
        }
    }
}
