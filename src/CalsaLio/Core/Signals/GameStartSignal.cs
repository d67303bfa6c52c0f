/*
 * A payload-free signal bound to UpdateLastGameStartTimeCommand and start analytics.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class GameStartSignal : HSignal
    {
    }
}
