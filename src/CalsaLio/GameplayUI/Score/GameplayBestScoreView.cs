/*
 * Best score view used in the gameplay UI, with no added behavior.
 */
using CalsaLio.Score;

namespace CalsaLio.GameplayUI.Score
{
    public class GameplayBestScoreView : BestScoreView
    {
    }
}
