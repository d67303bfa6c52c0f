/*
 * Label that writes the score as a whole number.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Score
{
    public class CurrentScoreView : HText
    {
        public void SetScore(int score)
        {
            SetText(score.ToString("0"));
        }
    }
}
