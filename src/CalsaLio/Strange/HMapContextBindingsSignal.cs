/*
 * Singleton signal that HContext dispatches before the base post-binding step.
 */
namespace CalsaLio.Strange
{
    public class HMapContextBindingsSignal : HSignal
    {
    }
}
