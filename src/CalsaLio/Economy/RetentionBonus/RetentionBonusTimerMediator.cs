/*
 * Shows the retention bonus countdown in a RetentionBonusTimerView. It passes timer ticks to the
 * view, shows or hides the view when the pending bonus changes, and re-reads the model each time
 * the view is enabled. The view hides itself when a tick reaches 0, so the timer is visible only
 * while a wait is running.
 */
using CalsaLio.Economy.RetentionBonus.Data;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Economy.RetentionBonus
{
    public class RetentionBonusTimerMediator : HMediator<RetentionBonusTimerView>
    {
        [Inject] private IRetentionBonusModel retentionModel;
        
        public override void OnRegister()
        {
            base.OnRegister();

            retentionModel.OnTimerUpdate.AddListener(view.SetBonusSecondsLeft);
            retentionModel.OnChangeBonus.AddListener(OnChangeBonus);
            // Without this, a view that becomes active again would show stale time until the next
            // tick arrives.
            view.OnEnableView += RefreshView;
            
            RefreshView();
        }

        private void OnChangeBonus(IRetentionBonusData bonusData)
        {
            // Show on an inactive view triggers its OnEnable, which fires OnEnableView and brings
            // RefreshView into the chain.
            if (bonusData == null)
            {
                view.Hide();
            }
            else
            {
                view.Show();
            }
        }

        private void RefreshView()
        {
            var newBonusData = retentionModel.GetNextBonusData();

            if (newBonusData == null)
            {
                view.Hide();
            }
            else
            {
                // The view is not shown here; SetBonusSecondsLeft hides it when the remaining time
                // is 0.
                view.SetBonusSecondsLeft(retentionModel.SecondsToCollect);
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
            
            retentionModel.OnTimerUpdate.RemoveListener(view.SetBonusSecondsLeft);
            retentionModel.OnChangeBonus.RemoveListener(OnChangeBonus);
            view.OnEnableView -= RefreshView;
        }
    }
}
