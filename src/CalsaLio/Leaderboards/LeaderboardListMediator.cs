/*
 * Keeps the list view's row count equal to the leaderboard size. On register it subscribes to the
 * change signal and refreshes once with the current data, and it unsubscribes on removal. Only the
 * count is passed on; each node mediator fills its own row.
 */
using System.Collections.Generic;
using CalsaLio.Strange;

namespace CalsaLio.Leaderboards
{
    public class LeaderboardListMediator : HMediator<LeaderboardListView>
    {
        [Inject] private ILeaderboardModel leaderboard;
        
        public override void OnRegister()
        {
            leaderboard.OnLeaderboardChange.AddListener(RefreshList);
            RefreshList(leaderboard.LeaderboardData);
        }

        private void RefreshList(List<LeaderboardNodeData> data)
        {
            view.RefreshList(data.Count);
        }

        public override void OnRemove()
        {
            leaderboard.OnLeaderboardChange.RemoveListener(RefreshList);
        }
    }
}
