/*
 * A payload-free signal for app start that carries no data.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class AppStartSignal : HSignal
    {
    }
}
