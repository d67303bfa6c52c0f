/*
 * Empty Window subclass that gives the quit dialog its own type.
 */
using CalsaLio.Windows;

namespace CalsaLio.Quit {
    public class QuitWindow : Window { }
}
