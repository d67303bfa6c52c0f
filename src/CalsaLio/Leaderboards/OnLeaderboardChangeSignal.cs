/*
 * Signal carrying the list of leaderboard rows each time a model rebuilds or resets it.
 */
using System.Collections.Generic;
using CalsaLio.Strange;

namespace CalsaLio.Leaderboards
{
    public class OnLeaderboardChangeSignal : HSignal<List<LeaderboardNodeData>>
    {
    }
}
