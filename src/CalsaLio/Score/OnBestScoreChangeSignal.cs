/*
 * Signal carrying the new best score, dispatched by ScoreModel when a higher score is stored.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score {
    public class OnBestScoreChangeSignal : HSignal<int> { }
}
