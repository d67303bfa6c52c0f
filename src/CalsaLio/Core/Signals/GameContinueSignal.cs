/*
 * A payload-free signal bound to HApiContinueCommand for continuing a round.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class GameContinueSignal : HSignal
    {
    }
}
