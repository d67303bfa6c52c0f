/*
 * Stores and reads player scores in the Firebase Realtime Database under paths built from game
 * name, mode and leaderboard. Writes run as transactions that keep each player's highest score,
 * and queries order children by score. Results reach callers through GetLeaderboardHandler and
 * GetBestScoreHandler on the calling thread's synchronization context. One path at a time is
 * cached as a list of at most 100 nodes, highest first, which later reads of that path return
 * without a query. The error handler from the latest request is shared by every pending response.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Firebase;
using Firebase.Database;
using H.Framework.Utils;
using UnityEngine;
using UnityEngine.Events;
using DataSnapshot = Firebase.Database.DataSnapshot;

namespace H.Framework.Leaderboards
{
    internal class FirebaseLeaderboard : MonoBehaviour, ILeaderboardService
    {
        private const string LEADERBOARD_SET = "LeaderboardSet";

        /// <summary>
        /// Database references by full path, filled on first use and kept for the life of the
        /// component.
        /// </summary>
        private Dictionary<string, DatabaseReference> leaderboardReferences = new Dictionary<string, DatabaseReference>();
        /// <summary>
        /// Overwritten by each PrepareLeaderboard call, including with null, and read when any
        /// leaderboard or best-score task completes.
        /// </summary>
        private UnityAction<string> onLeaderboardGetErrorHandler;
        private bool leaderboardsInitialized;

        /// <summary>
        /// Path of the cached leaderboard and its nodes, highest score first; a lookup only hits
        /// when the list has entries.
        /// </summary>
        private KeyValuePair<string, List<ScoreNode>> cachedLeaderboard = new KeyValuePair<string, List<ScoreNode>>(string.Empty, new List<ScoreNode>());

        public UnityAction<long> GetBestScoreHandler { get; set; }
        public UnityAction<List<ScoreNode>, string> GetLeaderboardHandler { get; set; }

        public void SetScore(string gameName, long score, string uid, string displayName, string avatarUrl, string gameMode, string leaderboard)
        {
            InitLeaderboard();
            
            var scoreNode = new ScoreNode(score, displayName, avatarUrl, uid);

            // With an old value of 1 this only checks that score is at least 1, so zero and
            // negative scores are never written.
            if (IsNewHighscore(1, score))
            {
                SetScore(uid, scoreNode, LeaderboardsPathBuilder.BuildPath(gameName, gameMode, leaderboard), gameName);
            }
        }

        public void RemoveScore(string gameName, string UId, string mode, string leaderboard)
        {
            InitLeaderboard();
            
            try
            {
                // Passing null replaces the shared error handler with null.
                DatabaseReference board = PrepareLeaderboard(gameName, mode, leaderboard, null);
                // The removal is not awaited; the cache below is updated straight away.
                board.Child(UId).RemoveValueAsync();

                if (cachedLeaderboard.Key != LeaderboardsPathBuilder.BuildPath(gameName, mode, leaderboard))
                {
                    return;
                }

                foreach (var node in cachedLeaderboard.Value)
                {
                    if (node.UID == UId)
                    {
                        // Breaking right after the removal is required, since continuing a foreach
                        // over a modified List throws.
                        cachedLeaderboard.Value.Remove(node);
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogWarning(ex.Message);
            }
        }

        public void GetBestScore(string gameName, string mode, string leaderboard, string uid)
        {
            try
            {
                DatabaseReference board = PrepareLeaderboard(gameName, mode, leaderboard, null);
                // The continuation runs on the current synchronization context, such as Unity's
                // main thread; where there is none, FromCurrentSynchronizationContext throws and
                // the catch only logs it.
                board.Child(uid).GetValueAsync().ContinueWith(HandleGetBestScore, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (System.Exception ex)
            {
                Debug.LogWarning(ex.Message);
            }
        }

        private bool TryGetCachedLeaderboard(string gameName, string targetLeaderboard)
        {
            // On a hit the handler is called synchronously with the whole cached list, whatever
            // entries limit or start score the caller asked for.
            if (cachedLeaderboard.Key.Equals(targetLeaderboard) && cachedLeaderboard.Value.Count > 0)
            {
                HUtils.DispatchHandler(GetLeaderboardHandler, cachedLeaderboard.Value, gameName);
                return true;
            }
            return false;
        }

        private void SaveCachedLeaderboard(string targetLeaderboard, List<ScoreNode> nodes)
        {
            // KeyValuePair is immutable, so the key is replaced by building a new pair around the
            // existing list, which Clear and AddRange then refill from nodes.
            cachedLeaderboard = new KeyValuePair<string, List<ScoreNode>>(targetLeaderboard, cachedLeaderboard.Value);
            cachedLeaderboard.Value.Clear();
            cachedLeaderboard.Value.AddRange(nodes);
        }

        public void GetLeaderboard(string gameName, string mode, string leaderboard, int entriesLimit, UnityAction<string> errorHandler)
        {
            string targetLeaderboard = LeaderboardsPathBuilder.BuildPath(gameName, mode, leaderboard);
            GetLeaderboard(gameName, targetLeaderboard, entriesLimit, errorHandler);
        }

        private void GetLeaderboard( string gameName, string targetLeaderboard, int entriesLimit, UnityAction<string> errorHandler)
        {
            if (TryGetCachedLeaderboard(gameName, targetLeaderboard))
            {
                return;
            }

            try
            {
                DatabaseReference leaderboard = PrepareLeaderboard(targetLeaderboard, errorHandler);
                // LimitToLast after OrderByChild returns the entriesLimit highest scores in
                // ascending order; ProcessLeaderboardSnapshot reverses them.
                Query query = leaderboard.OrderByChild("score").LimitToLast(entriesLimit);
                query.GetValueAsync().ContinueWith(task => { HandleGetLeaderboard(task, gameName, targetLeaderboard); }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (System.Exception ex)
            {
                Debug.LogWarning(ex.Message);
            }
        }

        public void GetLeaderboard(string gameName, string mode, string leaderboard, long fromScore, int entriesCount, UnityAction<string> errorHandler)
        {
            string targetLeaderboard = LeaderboardsPathBuilder.BuildPath(gameName, mode, leaderboard);
            if (TryGetCachedLeaderboard(gameName, targetLeaderboard))
            {
                return;
            }

            try
            {
                DatabaseReference boardReference = PrepareLeaderboard(gameName, mode, leaderboard, errorHandler);
                // StartAt keeps scores of at least fromScore, and LimitToLast takes the highest of
                // those: with scores 5, 10, 20 and 30, fromScore 10 and entriesCount 2 give 20 and
                // 30, delivered as 30 then 20.
                Query query = boardReference.OrderByChild("score").StartAt(fromScore).LimitToLast(entriesCount);
                query.GetValueAsync().ContinueWith(task => { HandleGetLeaderboard(task, gameName, targetLeaderboard); }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (System.Exception ex)
            {
                Debug.LogWarning(ex.Message);
            }
        }

        /// <summary>
        /// Returns leaderboard and sets the error callback
        /// </summary>
        private DatabaseReference PrepareLeaderboard(string gameName, string mode, string leaderboard, UnityAction<string> errorHandler)
        {
            string targetLeaderboard = LeaderboardsPathBuilder.BuildPath(gameName, mode, leaderboard);
            return PrepareLeaderboard(targetLeaderboard, errorHandler);
        }

        private DatabaseReference PrepareLeaderboard(string targetLeaderboard, UnityAction<string> errorHandler)
        {
            InitLeaderboard();
            // Set before the lookup, so the handler applies to the request about to be sent.
            onLeaderboardGetErrorHandler = errorHandler;
            try
            {
                if (!leaderboardReferences.ContainsKey(targetLeaderboard))
                {
                    leaderboardReferences.Add(targetLeaderboard, FirebaseDatabase.DefaultInstance.GetReference(targetLeaderboard));
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogWarning(ex.Message);
            }

            // If GetReference threw, the key is missing and this indexer throws
            // KeyNotFoundException, which each caller's catch logs.
            return leaderboardReferences[targetLeaderboard];
        }

        private static bool IsNewHighscore(long oldHighscore, long newScore)
        {
            // Ties count as new, so an equal score is still written, replacing the stored
            // timestamp, name and avatar.
            return newScore >= oldHighscore;
        }

        private void SetScore(string uid, ScoreNode scoreNode, string targetLeaderboard, string gameName)
        {
            try
            {
                // InitLeaderboard is not called here; the public SetScore calls it first.
                if (!leaderboardReferences.ContainsKey(targetLeaderboard))
                {
                    leaderboardReferences.Add(targetLeaderboard, FirebaseDatabase.DefaultInstance.GetReference(targetLeaderboard));
                }

                leaderboardReferences[targetLeaderboard].Child(uid).RunTransaction(
                    data =>
                    {
                        // A player with no entry has a null value, which becomes an empty map, so
                        // the score is written unconditionally.
                        Dictionary<string, object> originalUserData = data.Value as Dictionary<string, object> ?? new Dictionary<string, object>();

                        if (originalUserData.ContainsKey("score"))
                        {
                            if (IsNewHighscore((long)originalUserData["score"], scoreNode.score))
                            {
                                ApplyScore(scoreNode, data);
                            }
                            else
                            {
                                return TransactionResult.Abort();
                            }
                        }
                        else
                        {
                            ApplyScore(scoreNode, data);
                        }

                        return TransactionResult.Success(data);
                    }
                );

                // The transaction is not awaited, so the cache is updated from the local score
                // before the server decides; UpdateCachedScore applies the same keep-the-highest
                // rule.
                UpdateCachedScore(targetLeaderboard, uid, scoreNode);
            }
            catch (System.Exception ex)
            {
                Debug.LogWarning(ex.Message);
            }

            // Runs even when the write threw. If the cache holds this path, it is dispatched at
            // once; otherwise the top 100 are fetched with a null error handler.
            GetLeaderboard(gameName, targetLeaderboard, 100, null);
        }

        private void UpdateCachedScore(string targetLeaderboard, string uid, ScoreNode scoreNode)
        {
            if (cachedLeaderboard.Key != targetLeaderboard)
            {
                return;
            }

            int updatedScoreIndex = cachedLeaderboard.Value.FindIndex(x => x.UID == uid);

            if (updatedScoreIndex >= 0)
            {
                if (IsNewHighscore(cachedLeaderboard.Value[updatedScoreIndex].score, scoreNode.score))
                {
                    cachedLeaderboard.Value[updatedScoreIndex] = scoreNode;
                }
            }
            else
            {
                // A new player is added when the cache is empty, has fewer than 100 entries, or
                // the score is at least the current lowest, which is the last entry. With 100
                // entries whose lowest is 50, a score of 40 is dropped, while 60 is added and the
                // 50 is trimmed off after sorting.
                bool isBiggerThanListMin = cachedLeaderboard.Value.Count == 0 || cachedLeaderboard.Value.Last().score <= scoreNode.score;
                bool isTopHundred = cachedLeaderboard.Value.Count < 100;
                
                if (isBiggerThanListMin || isTopHundred)
                {
                    cachedLeaderboard.Value.Add(scoreNode);
                }
                else
                {
                    return;
                }
            }

            // Sorts descending by score to restore the highest-first order the cache relies on.
            cachedLeaderboard.Value.Sort((x, y) => x.score > y.score ? -1 : x.score == y.score ? 0 : 1);

            if (cachedLeaderboard.Value.Count > 100)
            {
                // Keeps only the top 100, matching the size fetched after a write.
                cachedLeaderboard.Value.RemoveRange(100, cachedLeaderboard.Value.Count - 100);
            }
        }

        private static void ApplyScore(ScoreNode scoreNode, MutableData data)
        {
            // The whole node is replaced with these four fields; the uid is the child key, not a
            // stored field.
            var updatedValues = new Dictionary<string, object>
            {
              { "score", scoreNode.score },
              { "timestamp", scoreNode.timestamp },
              { "displayName", scoreNode.displayName },
              { "avatarUrl", scoreNode.avatarUrl }
            };
            
            data.Value = updatedValues;
        }

        private void HandleGetLeaderboard(Task<DataSnapshot> task, string gameName, string targetLeaderboard)
        {
            if (HUtils.HandleTaskError(task, onLeaderboardGetErrorHandler, "Firebase Leaderboard Faulted: {0}", "Firebase Leaderboard Canceled: {0}"))
            {
                return;
            }

            ProcessLeaderboardSnapshot(task.Result, gameName, targetLeaderboard);
        }

        private void ProcessLeaderboardSnapshot(DataSnapshot snapshot, string gameName, string targetLeaderboard)
        {
            List<ScoreNode> scoreNodes = new List<ScoreNode>();
            // Children arrive ordered by score ascending, each keyed by uid and holding a map of
            // the fields written by ApplyScore.
            foreach (DataSnapshot childSnapshot in snapshot.Children)
            {
                var dict = (Dictionary<string, object>)childSnapshot.Value;
                ScoreNode node = CreateScoreNode(dict, childSnapshot.Key);
                scoreNodes.Add(node);
            }
            
            // Reversed to highest first before caching and dispatch.
            scoreNodes.Reverse();
            SaveCachedLeaderboard(targetLeaderboard, scoreNodes);

            HUtils.DispatchHandler(GetLeaderboardHandler, scoreNodes, gameName);
        }

        private static ScoreNode CreateScoreNode(IDictionary<string, object> source, string uid)
        {
            // Missing fields fall back to defaults: score 0, name no_name, avatar -1 and timestamp
            // -1.
            long score = GetLongFromDict(source, "score", 0);
            string displayName = GetStringFromDict(source, "displayName", "no_name");
            string avatarUrl = GetStringFromDict(source, "avatarUrl", "-1");
            long timestamp = GetLongFromDict(source, "timestamp");

            return new ScoreNode(score, displayName, avatarUrl, timestamp, uid);
        }

        private static long GetLongFromDict(IDictionary<string, object> dict, string key, long defValue = -1)
        {
            if (dict.ContainsKey(key))
            {
                return (long)dict[key];
            }
            return defValue;
        }

        private static string GetStringFromDict(IDictionary<string, object> dict, string key, string defValue = "")
        {
            if (dict.ContainsKey(key))
            {
                return (string)dict[key];
            }
            return defValue;
        }

        private void HandleGetBestScore(Task<DataSnapshot> task)
        {
            if (HUtils.HandleTaskError(task, onLeaderboardGetErrorHandler, "Firebase Leaderboard Faulted: {0}", "Firebase Leaderboard Canceled: {0}"))
            {
                return;
            }

            ProcessBestScoreSnapshot(task.Result);
        }

        private void ProcessBestScoreSnapshot(DataSnapshot snapshot)
        {
            var dict = (Dictionary<string, object>)snapshot.Value;
            // A player without an entry yields a null value and a best score of 0.
            long score = dict == null ? 0 : (long)dict["score"];
            GetBestScoreHandler?.Invoke(score);
        }

        private void InitLeaderboard()
        {
            // Runs once per instance; the flag is set only after Initialize returns, so a call
            // that throws is retried on the next request.
            if (leaderboardsInitialized)
            {
                return;
            }

            CalsaLio.Database.Initialize();
            leaderboardsInitialized = true;
        }
    }
}
