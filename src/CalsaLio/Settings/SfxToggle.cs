/*
 * Marker HToggle type so the sound-effect mediators bind only to this toggle.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings {
    public class SfxToggle : HToggle { }
}
