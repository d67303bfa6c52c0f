/*
 * Singleton signal that HContext dispatches after the base post-binding step.
 */
namespace CalsaLio.Strange
{
    public class HPostContextBindingsSignal : HSignal
    {
    }
}
