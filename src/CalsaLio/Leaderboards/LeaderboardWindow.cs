/*
 * Leaderboard window; it adds nothing to the Window base class.
 */
using CalsaLio.Windows;

namespace CalsaLio.Leaderboards
{
    public class LeaderboardWindow : Window
    {
    }
}
