/*
 * Connects RetentionBonusButton to IRetentionBonusModel. It forwards every timer tick to the
 * button, rebuilds the button whenever the pending bonus changes, and asks the model to collect on
 * click. Listeners added in OnRegister are removed in OnRemove using the same delegates.
 */
using CalsaLio.Economy.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.Economy.RetentionBonus
{
    public class RetentionBonusMediator : HButtonMediator<RetentionBonusButton>
    {
        [Inject] private IEconomyModel economy;
        [Inject] private IRetentionBonusModel retentionModel;

        public override void OnRegister()
        {
            base.OnRegister();
            
            retentionModel.OnTimerUpdate.AddListener(view.SetSecondsToCollect);
            retentionModel.OnChangeBonus.AddListener(InitializeView);

            // The view is built once straight away, because OnChangeBonus fires only when the
            // bonus changes later.
            var bonusData = retentionModel.GetNextBonusData();
            InitializeView(bonusData);
        }

        private void InitializeView(IRetentionBonusData bonusData) 
        {
            // A null bonus means there is nothing left to offer, so the button is hidden rather
            // than built.
            if (bonusData == null)
            {
                view.Hide();
                return;
            }

            var icon = bonusData.GetIcon(economy);
            var amount = bonusData.Amount;
            // The remaining seconds come from the model's stored deadline, so a rebuild shows the
            // current wait rather than the bonus's full duration.
            var seconds = retentionModel.SecondsToCollect;
            view.BuildView(icon, seconds, amount);
        }

        protected override void OnClick()
        {
            // The model checks readiness itself, so a click before the deadline does nothing.
            retentionModel.CollectBonus();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            
            retentionModel.OnTimerUpdate.RemoveListener(view.SetSecondsToCollect);
            retentionModel.OnChangeBonus.RemoveListener(InitializeView);
        }
    }
}
