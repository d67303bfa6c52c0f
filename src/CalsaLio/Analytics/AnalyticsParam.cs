/*
 * Fixed string keys and values for analytics events, so every caller shares one spelling of each
 * parameter name and value.
 */
namespace CalsaLio.Analytics
{
    public static class AnalyticsParam
    {
        /// <summary>
        /// Keys are lower-case snake_case, and editing one changes the string sent everywhere it is
        /// used.
        /// </summary>
        public const string SKU = "sku";
        public const string ID = "id";
        public const string ID_TYPE = "id_type";
        public const string SESSIONS = "sessions";
        public const string AVATAR_ID = "avatar_id";
        public const string NICKNAME = "nickname";
        public const string ONLINE = "online";
        public const string CHIPS = "chips";
        public const string BEST_SCORE = "best_score";
        public const string TAPS = "taps";
        public const string GAMES = "games";
        public const string CHIPS_ADDED = "chips_added";
        public const string CHIPS_SPENT = "chips_spent";
        public const string GIFTS_CLAIMED = "gifts_claimed";
    }

    public static class AnalyticsValue
    {
        /// <summary>
        /// Holds the text NULL, which is a real non-null string, unlike a null reference.
        /// </summary>
        public const string NULL = "NULL";

        public static class GameState
        {
            public const string MENU = "menu";
            public const string PAUSE = "pause";
            public const string GAME_END = "game_end";
        }

        /// <summary>
        /// The ONLINE value here has the same text as AnalyticsParam.ONLINE, but it is a separate
        /// constant used as a value, not a key.
        /// </summary>
        public static class IDType
        {
            public const string OFFLINE = "offline";
            public const string ONLINE = "online";
            public const string FACEBOOK = "facebook";
        }
    }
}
