/*
 * Leaderboard model backed by a Firebase database query. Init subscribes to the top entries once,
 * and each ValueChanged snapshot is rebuilt into a list, sorted, and dispatched on
 * OnLeaderboardChange. The cached UID marks the player's own entry and is the key for writing
 * score, nickname and avatar. Until Init stores a non-empty UID, those writes are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using Firebase.Database;
using CalsaLio.Database;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Leaderboards
{
    [UsedImplicitly]
    public class LeaderboardModel : ILeaderboardModel
    {
        /// <summary>
        /// Number of top entries requested from DB.Leaderboard.TopPlayers.
        /// </summary>
        private const int entriesLimit = 100;

        private string cachedUID;
        private List<LeaderboardNodeData> leaderboardData = new List<LeaderboardNodeData>();

        public List<LeaderboardNodeData> LeaderboardData => leaderboardData;

        [Inject] public OnLeaderboardChangeSignal OnLeaderboardChange { get; private set; }

        public void Init(string uid)
        {
            Debug.Log("[Leaderboards] Initializing...");
            
            // The subscription is made only while no UID is cached. A later Init with another UID
            // just swaps the UID used for marking rows and for writes.
            if (string.IsNullOrEmpty(cachedUID))
            {
                Query query = DB.Leaderboard.TopPlayers(entriesLimit);
                query.ValueChanged += OnLeaderboardsChange;
            }
            cachedUID = uid;
        }

        private void OnLeaderboardsChange(object sender, ValueChangedEventArgs args)
        {
            // Each snapshot replaces the whole list; every child is read as a string-keyed
            // dictionary whose key is that player's UID.
            leaderboardData.Clear();
            foreach (var node in args.Snapshot.Children)
            {
                var value = (Dictionary<string, object>) node.Value;
                leaderboardData.Add(CreateScoreNode(node.Key, value));
            }

            // The sort returns a new list, so the field now refers to a different object;
            // references taken earlier through LeaderboardData keep the old list.
            leaderboardData = SortLeaderboardList(leaderboardData);
            
            OnLeaderboardChange.Dispatch(leaderboardData);
        }

        /// <summary>
        /// Highest score first. On equal scores, false orders before true ascending, so descending
        /// puts the player's own entry on top; e.g. two entries at 50 list the player's first.
        /// </summary>
        private List<LeaderboardNodeData> SortLeaderboardList(List<LeaderboardNodeData> list)
        {
            return list
                .OrderByDescending(q => q.Score)
                .ThenByDescending(q => q.IsMyNode)
                .ToList();
        }

        private LeaderboardNodeData CreateScoreNode(string uid, Dictionary<string, object> value)
        {
            // Missing fields fall back to 0 or an empty string; Score and Avatar values that are
            // present are cast to long.
            var score = value.ContainsKey("Score") ? (long) value["Score"] : 0;
            var nickname = value.ContainsKey("Nickname") ? (string) value["Nickname"] : string.Empty;
            var avatar = value.ContainsKey("Avatar") ? (long) value["Avatar"] : 0;
            // Compared against whatever UID is cached when the snapshot arrives.
            var isMyNode = uid.Equals(cachedUID);
            return new LeaderboardNodeData {IsMyNode = isMyNode, Nickname = nickname, Avatar = avatar, Score = score};
        }

        public void SetMyBestScore(int score, string nickname, int avatar)
        {
            // Three separate writes under the player's UID, each started without awaiting its
            // task.
            if (!string.IsNullOrEmpty(cachedUID))
            {
                DB.Leaderboard.Score(cachedUID).SetValueAsync(score);
                DB.Leaderboard.Nickname(cachedUID).SetValueAsync(nickname);
                DB.Leaderboard.Avatar(cachedUID).SetValueAsync(avatar);
            }
        }

        public void SetMyNickname(string nickname)
        {
            if (!string.IsNullOrEmpty(cachedUID))
            {
                DB.Leaderboard.Nickname(cachedUID).SetValueAsync(nickname);
            }
        }

        public void SetMyAvatar(int avatar)
        {
            if (!string.IsNullOrEmpty(cachedUID))
            {
                DB.Leaderboard.Avatar(cachedUID).SetValueAsync(avatar);
            }
        }
    }
}
