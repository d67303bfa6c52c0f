using CalsaLio.Strange;

namespace CalsaLio.Config
{
    public class OnConfigChangeSignal : HSignal
    {
    }
}
