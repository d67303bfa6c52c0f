/*
 * A payload-free signal that reloads gameplay and resets the score and continue timer.
 */
using CalsaLio.Strange;
namespace CalsaLio.Core.Signals
{
    public class GameRestartSignal : HSignal
    {
    }
}
