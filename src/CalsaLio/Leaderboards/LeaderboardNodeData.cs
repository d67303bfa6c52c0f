/*
 * Plain data for one leaderboard row, built from a snapshot entry and shown by a node view.
 */
namespace CalsaLio.Leaderboards
{
    public class LeaderboardNodeData
    {
        public bool IsMyNode { get; set; }
        public string Nickname { get; set; }
        public long Avatar { get; set; }
        public long Score { get; set; }
    }
}
