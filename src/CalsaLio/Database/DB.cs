/*
 * The database paths the program reads and writes. Each player's leaderboard entry sits under
 * Leaderboard/<uid> with the children Score, Nickname and Avatar.
 */
using CalsaLio.Firebase;
using Firebase.Database;

namespace CalsaLio.Database
{
    public static class DB
    {
        public static class Leaderboard
        {
            private const string ROOT = "Leaderboard";
            private const string SCORE = "Score";
            private const string NICKNAME = "Nickname";
            private const string AVATAR = "Avatar";

            /// <summary>
            /// Firebase sorts by Score ascending, so LimitToLast keeps the count highest scores,
            /// still listed lowest first; with count 10 and 50 entries, the top 10 come back.
            /// </summary>
            public static Query TopPlayers(int count)
            {
                return HFirebaseDatabase.Instance.GetReference(ROOT).OrderByChild(SCORE).LimitToLast(count);
            }

            public static DatabaseReference Score(string uid)
            {
                return Entry(uid).Child(SCORE);
            }

            public static DatabaseReference Nickname(string uid)
            {
                return Entry(uid).Child(NICKNAME);
            }

            public static DatabaseReference Avatar(string uid)
            {
                return Entry(uid).Child(AVATAR);
            }

            /// <summary>
            /// Builds Leaderboard/&lt;uid&gt;; Score("abc") therefore points at
            /// Leaderboard/abc/Score. The uid is used exactly as given.
            /// </summary>
            private static DatabaseReference Entry(string uid)
            {
                return HFirebaseDatabase.Instance.GetReference(ROOT).Child(uid);
            }
        }
    }
}
