/*
 * A payload-free signal bound to HApiPauseCommand and pause analytics.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class GamePauseSignal : HSignal
    {
    }
}
