/*
 * Registers leaderboard services with the injection and command binders. The change signal and
 * LeaderboardModel become cross-context singletons, and authentication triggers leaderboard
 * initialisation. Best-score, nickname and avatar changes are routed to commands that write the
 * player's entry.
 */
using CalsaLio.Auth;
using CalsaLio.Init;
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Score;
using CalsaLio.Strange;

namespace CalsaLio.Leaderboards
{
    public class BindCoreLeaderboardsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnLeaderboardChangeSignal>().ToSingleton().CrossContext();
            // ILeaderboardModel resolves to LeaderboardModel here; NullLeaderboardModel implements
            // the same interface with no-op writes.
            injectionBinder.Bind<ILeaderboardModel>().To<LeaderboardModel>().ToSingleton().CrossContext();
            
            injectionBinder.Bind<UpdateBestScoreSignal>().ToSingleton().CrossContext();
            commandBinder.Bind<UpdateBestScoreSignal>().To<UpdateBestScoreCommand>();
            commandBinder.Bind<OnAuthenticateSignal>().To<InitializeLeaderboardsCommand>();

            commandBinder.Bind<NicknameChangedSignal>().To<UpdateLeaderboardNicknameCommand>();
            commandBinder.Bind<AvatarChangedSignal>().To<UpdateLeaderboardAvatarCommand>();
        }
    }
}
