/*
 * Fills one leaderboard row from the shared list. It takes the entry at the view's sibling index
 * and resolves its avatar sprite through AvatarsFactory. It refreshes on registration and on every
 * change signal until removed.
 */
using System.Collections.Generic;
using CalsaLio.Profile.Avatars;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Leaderboards
{
    public class LeaderboardNodeMediator : HMediator<LeaderboardNodeView>
    {
        [Inject] private AvatarsFactory avatarsFactory;
        [Inject] private ILeaderboardModel leaderboard;

        public override void OnRegister()
        {
            leaderboard.OnLeaderboardChange.AddListener(OnLeaderboardUpdate);
            OnLeaderboardUpdate(leaderboard.LeaderboardData);
        }

        private void OnLeaderboardUpdate(List<LeaderboardNodeData> leaderboardData)
        {
            // A row whose index is past the end of the list is left unchanged rather than indexing
            // out of range.
            if (view.Index < leaderboardData.Count)
            {
                var data = leaderboardData[view.Index];
                Sprite avatarSprite = avatarsFactory.GetAvatar(data.Avatar);
                view.Refresh(data, avatarSprite);
            }
        }

        public override void OnRemove()
        {
            leaderboard.OnLeaderboardChange.RemoveListener(OnLeaderboardUpdate);
        }
    }
}
