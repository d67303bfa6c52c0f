/*
 * Empty Window subclass that gives the about screen its own type for WindowFactory to create.
 */
using CalsaLio.Windows;

namespace CalsaLio.Settings.About {
    public class AboutWindow : Window { }
}
