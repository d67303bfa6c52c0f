/*
 * Maps each leaderboard-window view to its mediator, so a mediator is attached when its view
 * registers with the context. The avatars button is bound to two mediators:
 * AvatarsWindowButtonMediator opens the avatars window, and HButtonSoundMediator is added
 * alongside it.
 */
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Score;

namespace CalsaLio.Leaderboards
{
    public class BindLeaderboardsWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<BestScoreView>().ToMediator<BestScoreMediator>();
            mediationBinder.BindView<NicknameView>().ToMediator<NicknameMediator>();
            mediationBinder.BindView<LeaderboardListView>().ToMediator<LeaderboardListMediator>();
            mediationBinder.BindView<LeaderboardNodeView>().ToMediator<LeaderboardNodeMediator>();
            mediationBinder.BindView<AvatarsWindowButton>()
                .ToMediator<AvatarsWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
        }
    }
}
