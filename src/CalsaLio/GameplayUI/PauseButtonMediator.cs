/*
 * Shows the pause button when a game starts, resumes or continues, and hides it on pause or loss.
 * Clicking it, or losing app focus while it is visible, dispatches the pause signal.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.GameplayUI
{
    public class PauseButtonMediator : HButtonMediator<PauseButton>
    {
        [Inject] private GameStartSignal gameStart;
        [Inject] private GamePauseSignal gamePause;
        [Inject] private GameResumeSignal gameResume;
        [Inject] private GameContinueSignal gameContinue;
        [Inject] private GameLostSignal gameLost;
        
        public override void OnRegister()
        {
            base.OnRegister();
            gameStart.AddListener(Show);
            gamePause.AddListener(Hide);
            gameResume.AddListener(Show);
            gameContinue.AddListener(Show);
            gameLost.AddListener(Hide);
            
            PauseManager.OnFocus += OnApplicationFocus;
            
            // Hidden until the first game start.
            view.Hide(false);
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            // Visibility marks active play, so losing focus while already paused or outside play
            // does not pause again.
            if (view.IsVisible && !hasFocus)
            {
                gamePause.Dispatch();
            }
        }


        protected override void OnClick()
        {
            gamePause.Dispatch();
        }


        public override void OnRemove()
        {
            base.OnRemove();
            
            gameStart.RemoveListener(Show);
            gamePause.RemoveListener(Hide);
            gameResume.RemoveListener(Show);
            gameContinue.RemoveListener(Show);
            gameLost.RemoveListener(Hide);

            // PauseManager.OnFocus is static, so without this it would keep calling this mediator
            // after removal.
            PauseManager.OnFocus -= OnApplicationFocus;
        }
    }
}
