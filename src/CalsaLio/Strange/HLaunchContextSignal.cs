/*
 * Singleton signal that HContext dispatches right after the base launch.
 */
namespace CalsaLio.Strange
{
    public class HLaunchContextSignal : HSignal
    {
    }
}
