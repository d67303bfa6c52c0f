/*
 * Decides once, at registration, whether the soft-currency icon is shown. The economy config flag
 * hides the object; otherwise the sprite comes from the economy model, and later config changes
 * are not watched.
 */
using CalsaLio.Config;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Currency
{
    public class SoftCurrencyIconMediator : HMediator<SoftCurrencyIcon>
    {
        [Inject]
        private IEconomyModel economy;
        [Inject]
        private IConfigService configService;
        
        public override void OnRegister()
        {
            var economyConfig = configService.GetConfig<EconomyConfig>();
            if (economyConfig.shouldHideSoftCurrency)
            {
                view.Hide();
            }
            else
            {
                view.SetIcon(economy.SoftCurrencyIcon);
            }
        }
    }
}
