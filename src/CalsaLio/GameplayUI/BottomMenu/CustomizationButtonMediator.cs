/*
 * Connects the customization button to the economy and retention-bonus models. With no
 * customization items the button is hidden; otherwise it shows the bonus look when a next bonus
 * exists and its countdown is zero. RefreshView reruns on register, on each view enable and on
 * economy config changes, while timer ticks go straight to the view.
 */
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.Customization;
using CalsaLio.Economy.RetentionBonus;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class CustomizationButtonMediator : HButtonMediator<CustomizationButton>
    {
        [Inject]
        private WindowFactory windowFactory;
        [Inject]
        private IEconomyModel economy;
        [Inject]
        private IRetentionBonusModel retentionModel;
        [Inject]
        private IConfigService configService;

        public override void OnRegister()
        {
            base.OnRegister();

            retentionModel.OnTimerUpdate.AddListener(view.SetBonusSecondsLeft);

            view.OnEnableView += RefreshView;
            var economyConfig = configService.GetConfig<EconomyConfig>();
            if (economyConfig != null)
            {
                economyConfig.OnChanged += OnChangeEconomyConfig;
            }

            RefreshView();
        }

        private void OnChangeEconomyConfig(AbstractConfig economyConfig)
        {
            RefreshView();
        }

        private void RefreshView()
        {
            if (!economy.HasCustomizationItems())
            {
                // IsButtonActive false hides the button at once and keeps BottomMenuView from
                // showing it.
                view.IsButtonActive = false;
                return;
            }

            view.IsButtonActive = true;

            var nextBonus = retentionModel.GetNextBonusData();
            var isBonusToCollect = nextBonus != null && retentionModel.SecondsToCollect == 0;
            view.TrySetBonusToCollect(isBonusToCollect);
        }

        protected override void OnClick()
        {
            windowFactory.CreateWindow<CustomizationWindow, CustomizationWindowConstructor>().Show();
        }

        public override void OnRemove()
        {
            base.OnRemove();

            retentionModel.OnTimerUpdate.RemoveListener(view.SetBonusSecondsLeft);

            view.OnEnableView -= RefreshView;
            // The config is fetched again, so this unsubscribe relies on GetConfig returning the
            // same object as in OnRegister.
            var economyConfig = configService.GetConfig<EconomyConfig>();
            if (economyConfig != null)
            {
                economyConfig.OnChanged -= OnChangeEconomyConfig;
            }
        }
    }
}
