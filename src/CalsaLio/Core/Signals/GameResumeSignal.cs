/*
 * A payload-free signal bound to HApiResumeCommand and resume analytics.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class GameResumeSignal : HSignal
    {
    }
}
