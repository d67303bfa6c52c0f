/*
 * A payload-free signal whose commands record the loss and decide on continuing.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class GameLostSignal : HSignal
    {
    }
}
