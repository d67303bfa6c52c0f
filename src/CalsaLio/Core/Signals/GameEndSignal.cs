/*
 * A payload-free signal that HandleGameLostCommand dispatches when no continue is offered.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class GameEndSignal : HSignal
    {
    }
}
