/*
 * Marker HToggle type so the music mediators bind only to this toggle.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings {
    public class MusicToggle : HToggle { }
}
