/*
 * Command that starts the leaderboard model with the authenticated player's newUID from the
 * injected AuthData; BindCoreLeaderboardsCommand runs it on OnAuthenticateSignal.
 */
using CalsaLio.Auth;
using CalsaLio.Leaderboards;
using CalsaLio.Strange;

namespace CalsaLio.Init
{
    public class InitializeLeaderboardsCommand : HCommand
    {
        [Inject] private AuthData authData;
        [Inject] private ILeaderboardModel leaderboard;

        public override void Execute()
        {
            leaderboard.Init(authData.newUID);
        }
    }
}
