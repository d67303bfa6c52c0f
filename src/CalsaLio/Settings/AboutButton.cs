/*
 * Marker HButton type so AboutButtonMediator and the tap-sound mediator bind only here.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings {
    public class AboutButton : HButton { }
}
