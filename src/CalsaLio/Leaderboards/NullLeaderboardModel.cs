/*
 * No-op leaderboard model. Init publishes a fresh empty list through the change signal, and the
 * three write methods ignore their arguments. LeaderboardData is only assigned in Init.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace CalsaLio.Leaderboards
{
    [UsedImplicitly]
    public class NullLeaderboardModel : ILeaderboardModel
    {
        public List<LeaderboardNodeData> LeaderboardData { get; private set; }
        [Inject] public OnLeaderboardChangeSignal OnLeaderboardChange { get; private set; }

        public void Init(string uid)
        {
            LeaderboardData = new List<LeaderboardNodeData>();
            OnLeaderboardChange.Dispatch(LeaderboardData);
        }

        public void SetMyBestScore(int score, string nickname, int avatar)
        {
        }

        public void SetMyNickname(string nickname)
        {
        }

        public void SetMyAvatar(int avatar)
        {
        }
    }
}
