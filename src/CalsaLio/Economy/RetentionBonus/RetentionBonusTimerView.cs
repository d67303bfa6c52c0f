/*
 * Countdown view for the retention bonus. It formats a remaining-seconds value into its
 * TimerField, hides itself at 0, and raises OnEnableView each time it becomes active so the
 * mediator can refresh it.
 */
using System;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.UI;
using UnityEngine;
using UnityEngine.Events;
using strange.extensions.mediation.impl;

namespace CalsaLio.Economy.RetentionBonus
{
    public class RetentionBonusTimerView : View
    {
        [SerializeField] private TimerField timerField;

        public event UnityAction OnEnableView;

        protected void OnEnable()
        {
            // Fires on every activation, including the one caused by Show.
            OnEnableView.Dispatch();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
        
        public void Show()
        {
            gameObject.SetActive(true);
        }
        
        public void SetBonusSecondsLeft(int seconds)
        {
            // Zero means the bonus is claimable, so the countdown is hidden rather than showing
            // 00:00.
            if (seconds == 0)
            {
                Hide();
            }
            else
            {
                TimeSpan time = TimeSpan.FromSeconds(seconds);
                timerField.SetTime(time);
            }
        }
    }
}
