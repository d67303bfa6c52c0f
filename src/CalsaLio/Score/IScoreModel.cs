/*
 * Contract for current and best score; best has no setter, leaving TryUpdateBestScore as the
 * interface's way to change it.
 */
namespace CalsaLio.Score
{
    public interface IScoreModel
    {
        int CurrentScore { get; set; }
        int BestScore { get; }

        OnCurrentScoreChangeSignal OnCurrentScoreChange { get; }
        OnBestScoreChangeSignal    OnBestScoreChange    { get; }
        
        bool TryUpdateBestScore();
    }
}
