/*
 * Contract for a continue countdown with start, update and complete signals. StartTimer returns a
 * bool, and there are stop, continue, skip and reset calls.
 */
namespace CalsaLio.GameplayUI.Continue
{
    public interface IContinueTimerModel
    {
        OnContinueStartSignal    OnStart    { get; }
        OnContinueUpdateSignal   OnUpdate   { get; }
        OnContinueCompleteSignal OnComplete { get; }
        
        void Init();

        bool IsOn { get; }
        bool StartTimer();
        void StopTimer();
        void Continue();
        void Skip();
        void Reset();
    }
}
