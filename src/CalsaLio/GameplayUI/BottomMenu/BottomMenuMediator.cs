/*
 * Keeps BottomMenuView in step with game flow by mapping signals to its state methods: start,
 * resume and continue show the gameplay set, while pause, end, restart and continue start each
 * pick their own set.
 */
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class BottomMenuMediator : HMediator<BottomMenuView>
    {
        [Inject]
        private OnContinueStartSignal continueStart;

        [Inject] 
        private GameStartSignal gameStart;

        [Inject] 
        private GamePauseSignal gamePause;

        [Inject] 
        private GameResumeSignal gameResume;

        [Inject]
        private GameEndSignal gameEnd;

        [Inject]
        private GameRestartSignal gameRestart;

        [Inject]
        private GameContinueSignal gameContinue;

        public override void OnRegister()
        {
            // Hides every button instantly with anchors off, so the start set animates in from a
            // clean state.
            view.Hide(false);
            view.SetStartState();

            gameStart.AddListener(view.SetGameplayState);
            gamePause.AddListener(view.SetPauseState);
            gameResume.AddListener(view.SetGameplayState);
            gameEnd.AddListener(view.SetResultState);
            gameRestart.AddListener(view.SetRestartState);
            gameContinue.AddListener(view.SetGameplayState);
            continueStart.AddListener(view.SetContinueState);
        }

        public override void OnRemove()
        {
            // Each listener added in OnRegister is removed with the same method, so the signals
            // stop calling into a removed view.
            gameStart.RemoveListener(view.SetGameplayState);
            gamePause.RemoveListener(view.SetPauseState);
            gameResume.RemoveListener(view.SetGameplayState);
            gameEnd.RemoveListener(view.SetResultState);
            gameRestart.RemoveListener(view.SetRestartState);
            gameContinue.RemoveListener(view.SetGameplayState);
            continueStart.RemoveListener(view.SetContinueState);
        }
    }
}
