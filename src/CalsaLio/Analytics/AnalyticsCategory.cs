/*
 * Holds the string names used to tag analytics events. The top-level constants are the categories
 * passed to ST1. Nested classes follow the hierarchy down: second- and third-level names for ST2
 * and ST3, then event names and parameter keys. For example, an avatar change is logged as
 * AVATAR_CHANGED tagged MENU, OPTIONS and PROFILE. Changing a value renames what gets sent.
 */
namespace CalsaLio.Analytics {
    public static class AnalyticsCategory {
        public const string LAUNCH = "launch";
        public const string MONETIZATION = "monetization";
        public const string MENU = "menu";
        public const string GAMEPLAY = "gameplay";

        /// <summary>
        /// Names under the menu category; the constants here are second-level values, and each
        /// nested class holds what sits below one of them.
        /// </summary>
        public static class Menu {
            public const string OPTIONS_CLOSED = "options_closed";
            public const string CUSTOM = "custom";
            public const string OPTIONS = "options";
            public const string BUTTON = "button";
            public const string EXIT = "exit";

            /// <summary>
            /// Under custom: event names for presets and the retention level, plus their parameter
            /// keys.
            /// </summary>
            public static class Custom {
                public const string PRESET_CHOSEN = "preset_chosen";
                public const string PRESET_UNLOCKED = "preset_unlocked";
                public const string PRESET_LOCKED = "preset_locked";
                public const string RETENTION = "retention";

                public static class Retention {
                    /// <summary>
                    /// A static field, not a const, so it can be reassigned at runtime and cannot
                    /// be used where a constant is required, such as a switch case.
                    /// </summary>
                    public static string GIFT_CLAIMED = "gift_claimed";

                    /// <summary>
                    /// Parameter keys for the gift claim event: the item's ID and value.
                    /// </summary>
                    public static class Params {
                        public const string ITEM_ID = "item_id";
                        public const string ITEM_VALUE = "item_value";
                    }
                }

                /// <summary>
                /// Key for the preset involved in the chosen, unlocked or locked events.
                /// </summary>
                public static class Params {
                    public const string PRESET_ID = "preset_id";
                }
            }

            public static class Button {
                public const string RANK_CLICKED = "rank_clicked";
                public const string RANK_CLOSED = "rank_closed";
                public const string OPTIONS_CLICKED = "options_clicked";
                public const string PRESETS_CLICKED = "presets_clicked";
            }

            /// <summary>
            /// Event names for the exit prompt: shown, confirmed and declined.
            /// </summary>
            public static class Exit {
                public const string GAME_EXIT_DISPLAYED = "game_exit_displayed";
                public const string GAME_EXIT_YES = "game_exit_yes";
                public const string GAME_EXIT_NO = "game_exit_no";
            }

            public static class Options {
                public const string MUSIC_TURNED_OFF = "music_turned_off";
                public const string MUSIC_TURNED_ON = "music_turned_on";
                public const string SOUND_TURNED_OFF = "sound_turned_off";
                public const string SOUND_TURNED_ON = "sound_turned_on";
                public const string ABOUT_CLICKED = "about_clicked";
                public const string ABOUT_CLOSED = "about_closed";
                public const string PROFILE = "profile";

                /// <summary>
                /// Profile edits, logged by the avatar command under MENU, OPTIONS and PROFILE.
                /// </summary>
                public static class Profile {
                    public const string NAME_CHANGED = "name_changed";
                    public const string AVATAR_CHANGED = "avatar_changed";
                }
            }
        }

        /// <summary>
        /// Gameplay names; the game commands tag their events with GAMEPLAY as ST1 and pass the
        /// current score, or 1, as the value.
        /// </summary>
        public static class Gameplay {
            public const string GAME_STARTED = "game_started";
            public const string GAME_PAUSED = "game_paused";
            public const string GAME_RESUMED = "game_resumed";
            public const string GAME_FINISHED = "game_finished";
            public const string GAME_CONTINUED = "game_continued";
            public const string GAME_EXITED = "game_exited";
            public const string HSCORE_ = "hscore_";
            public const string FOCUS_LOST = "focus_lost";
            /// <summary>
            /// RESULT is a second-level value; the reward-collected command logs under GAMEPLAY and
            /// RESULT.
            /// </summary>
            public const string RESULT = "result";
            public const string CONTINUE = "continue";

            public static class Continue {
                public const string CONTINUE_BUTTON_SHOWN = "continue_button_shown";
                public const string CONTINUE_BUTTON_CLICK = "continue_button_click";
                public const string CONTINUE_TIME_END = "continue_time_end";
                public const string NO_THANKS_BUTTON_SHOWN = "no_thanks_button_shown";
                public const string NO_THANKS_BUTTON_CLICK = "no_thanks_button_click";
            }

            public static class Result {
                public const string REWARD_CLICKED = "reward_clicked";
                public const string REWARD_COLLECTED = "reward_collected";
                public const string REWARD_SHOWN = "reward_shown";
            }
        }

        public static class Launch {
            /// <summary>
            /// Same string as the top-level LAUNCH category.
            /// </summary>
            public const string LAUNCH = "launch";
            public const string RESUME = "resume";
            public const string LAUNCH_OPENED = "launch_opened";
            public const string BACK_OPENED = "back_opened";
        }

        /// <summary>
        /// The ad commands write these same strings as literals, so renaming a constant here will
        /// not change their events.
        /// </summary>
        public static class Monetization {
            public const string VIDEO_STARTED = "video_started";
            public const string VIDEO_FINISHED = "video_finished";

            public static class Params {
                public const string REWARDED = "rewarded";
            }
        }
    }
}
