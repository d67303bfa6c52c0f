/*
 * Prepares a CurrencyBonusWindow: it keeps the amount given at creation and, when Construct runs,
 * passes that amount, the soft-currency sprite and the visuals config to Build.
 */
using CalsaLio.Config;
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.Economy.Currency.Bonus
{
    public class CurrencyBonusWindowConstructor : IWindowConstructor<CurrencyBonusWindow>
    {
        [Inject]
        private IConfigService configService;

        private readonly int amount;

        public CurrencyBonusWindowConstructor(int amount)
        {
            this.amount = amount;
        }

        public void Construct(CurrencyBonusWindow window)
        {
            var configVisual = configService.GetConfig<CurrencyBonusVisualsConfig>();
            var configAssets = configService.GetConfig<EconomyAssetsConfig>();
            // The soft-currency icon is used whatever the amount.
            Sprite currencySprite = configAssets.softCurrencyIcon;
            window.Build(amount, currencySprite, configVisual);
        }
    }
}
