/*
 * Opens the leaderboard window on click; the click sound comes from a separately bound mediator.
 */
using CalsaLio.Leaderboards;
using CalsaLio.Strange;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class LeaderboardButtonMediator : HButtonMediator<LeaderboardButton>
    {
        [Inject]
        private WindowFactory windowFactory;
        
        protected override void OnClick()
        {
            windowFactory.CreateWindow<LeaderboardWindow>().Show();
        }
    }
}
