/*
 * Logs reward_shown when the currency bonus button raises OnShow and reward_clicked when it is
 * clicked, both tagged gameplay and result, with the view's Amount as value.
 */
using CalsaLio.Economy.Currency.Bonus;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class CurrencyBonusAnalyticsMediator : HButtonMediator<CurrencyBonusButton>
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        public override void OnRegister()
        {
            base.OnRegister();
            view.OnShow += OnShowButton;
        }

        /// <summary>
        /// The bonusAmount argument is not used; the logged value is view.Amount as read at this
        /// moment.
        /// </summary>
        private void OnShowButton(int bonusAmount)
        {
            analytics.LogEvent(factory.CreateEvent("reward_shown")
                .ST1("gameplay")
                .ST2("result")
                .Value(view.Amount));
        }

        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent("reward_clicked")
                .ST1("gameplay")
                .ST2("result")
                .Value(view.Amount));
        }

        public override void OnRemove()
        {
            base.OnRemove();
            // Unsubscribes, so the view no longer calls this mediator's handler after removal.
            view.OnShow -= OnShowButton;
        }
    }
}
