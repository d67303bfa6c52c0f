/*
 * Shows the quit button outside play. It is visible at registration, hidden when a game starts,
 * and shown again on restart or loss. A click creates a quit window and shows it.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Quit;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.GameplayUI
{
    public class QuitButtonMediator : HButtonMediator<QuitButton>
    {
        [Inject] private GameStartSignal gameStart;
        [Inject] private GameRestartSignal gameRestart;
        [Inject] private GameLostSignal gameLost;
        [Inject] private WindowFactory windowFactory;

        public override void OnRegister()
        {
            base.OnRegister();

            gameStart.AddListener(Hide);
            gameRestart.AddListener(Show);
            gameLost.AddListener(Show);
            
            // Shown with no delay at registration, since play has not started yet.
            view.Show(0f);
        }
        
        
        public override void OnRemove()
        {
            base.OnRemove();
            
            gameStart.RemoveListener(Hide);
            gameRestart.RemoveListener(Show);
            gameLost.RemoveListener(Show);
        }

        protected override void OnClick()
        {
            windowFactory.CreateWindow<QuitWindow>().Show();
        }
    }
}
