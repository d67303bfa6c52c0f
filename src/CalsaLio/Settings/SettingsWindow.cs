/*
 * Empty Window subclass that gives the settings screen its own type.
 */
using CalsaLio.Windows;

namespace CalsaLio.Settings {
    public class SettingsWindow : Window { }
}
