/*
 * Shows the resume button while paused and hides it on resume or restart. A click dispatches the
 * resume signal, which also hides the button through the same listener.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI
{
    public class ResumeButtonMediator : HButtonMediator<ResumeButton>
    {
        [Inject] private GamePauseSignal gamePause;
        [Inject] private GameResumeSignal gameResume;
        [Inject] private GameRestartSignal gameRestart;


        public override void OnRegister()
        {
            base.OnRegister();
            
            gamePause.AddListener(Show);
            gameResume.AddListener(Hide);
            gameRestart.AddListener(Hide);
            
            // Hidden until the first pause.
            view.Hide(false);
        }
        
        
        public override void OnRemove()
        {
            base.OnRemove();
            
            gamePause.RemoveListener(Show);
            gameResume.RemoveListener(Hide);
            gameRestart.RemoveListener(Hide);
        }
        
        
        protected override void OnClick()
        {
            gameResume.Dispatch();
        }
    }
}
