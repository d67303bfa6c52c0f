/*
 * Submits to the leaderboard only when TryUpdateBestScore has stored a new record, sending the new
 * best along with the profile's nickname and avatar index. An equal or lower score sends nothing.
 */
using CalsaLio.Leaderboards;
using CalsaLio.Profile;
using CalsaLio.Strange;

namespace CalsaLio.Score {
    public class UpdateBestScoreCommand : HCommand {
        [Inject]
        private IScoreModel score;
        [Inject]
        private ILeaderboardModel leaderboard;
        [Inject]
        private IProfileModel profile;
        
        public override void Execute() {
            if (score.TryUpdateBestScore()) {
                leaderboard.SetMyBestScore(score.BestScore, profile.Nickname, profile.Avatar);
            }
        }
    }
}
