/*
 * Marker HButton type so the quit mediators bind only to this button.
 */
using CalsaLio.Strange;

namespace CalsaLio.Quit {
    public class CloseApplicationButton : HButton { }
}
