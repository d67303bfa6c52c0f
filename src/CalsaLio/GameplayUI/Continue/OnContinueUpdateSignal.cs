/*
 * Signal raised on each countdown frame with a copy of the progress.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
    public class OnContinueUpdateSignal : HSignal<ContinueProgress>
    {
    }
}
