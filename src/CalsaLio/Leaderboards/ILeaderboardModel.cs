/*
 * Contract for a leaderboard held as a node list and initialized with a user ID. The player's
 * score, nickname and avatar index can be set, and a change signal is exposed.
 */
using System.Collections.Generic;

namespace CalsaLio.Leaderboards
{
    public interface ILeaderboardModel
    {
        List<LeaderboardNodeData> LeaderboardData { get; }
        OnLeaderboardChangeSignal OnLeaderboardChange { get; }
        void Init(string uid);
        void SetMyBestScore(int score, string nickname, int avatar);
        void SetMyNickname(string nickname);
        void SetMyAvatar(int avatar);
    }
}
