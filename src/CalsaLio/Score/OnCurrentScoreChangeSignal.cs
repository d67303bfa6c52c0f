/*
 * Signal carrying the new current score, dispatched by ScoreModel on every set.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score {
    public class OnCurrentScoreChangeSignal : HSignal<int> { }
}
