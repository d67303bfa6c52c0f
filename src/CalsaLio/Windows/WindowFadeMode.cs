/*
 * Fade styles for windows, valued none, fade and full in order.
 */
namespace CalsaLio.Windows
{
    public enum WindowFadeMode
    {
        None,
        Fade,
        Full
    }
}
