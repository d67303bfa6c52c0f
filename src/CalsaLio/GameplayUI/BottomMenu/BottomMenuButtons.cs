/*
 * Bottom-menu buttons and their mediators: replay and restart both dispatch the injected
 * GameRestartSignal on click, so either leads to the same restart, while the settings mediator
 * asks the injected WindowFactory for a SettingsWindow and shows it at once.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Settings;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class LeaderboardButton : BottomMenuButton
    {
    }

    public class ReplayButton : BottomMenuButton
    {
    }

    public class ReplayButtonMediator : HButtonMediator<ReplayButton>
    {
        /// <summary>
        /// Filled by injection before any click can reach OnClick; the same signal instance type is
        /// used by RestartButtonMediator below.
        /// </summary>
        [Inject]
        private GameRestartSignal gameRestart;

        protected override void OnClick()
        {
            gameRestart.Dispatch();
        }
    }

    public class RestartButton : BottomMenuButton
    {
    }

    public class RestartButtonMediator : HButtonMediator<RestartButton>
    {
        [Inject]
        private GameRestartSignal gameRestart;

        protected override void OnClick()
        {
            gameRestart.Dispatch();
        }
    }

    public class SettingsButton : BottomMenuButton
    {
    }

    public class SettingsButtonMediator : HButtonMediator<SettingsButton>
    {
        [Inject]
        private WindowFactory windowFactory;

        protected override void OnClick()
        {
            // CreateWindow<T> instantiates the prefab under the window model's parent, and Show
            // then adds it to the open windows as the top one.
            windowFactory.CreateWindow<SettingsWindow>().Show();
        }
    }
}
