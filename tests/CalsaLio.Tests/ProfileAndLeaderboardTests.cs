/*
 * Starts the driver with both consents given and checks remote config, anonymous sign-in, the
 * leaderboard window, the nickname and the avatar against the log, the printed screens, the prefs
 * and the JSON files in the data folder. Files written before a run seed what the program reads,
 * such as remote config values and leaderboard entries. The database file is read back afterwards
 * to see what was written to the player's entry, which is keyed by the UID the log reports at
 * sign-in.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CalsaLio.Tests
{
    // J4 configs, J5 sign-in and connection, J6 leaderboard, J7 profile.
    public class ProfileAndLeaderboardTests
    {
        /// <summary>
        /// Three entries with scores 120, 300 and 50, so by score the order is Bob, Ann, Cid; Bob
        /// has avatar 3.
        /// </summary>
        private const string PLAYERS = "{\"Leaderboard\": {\"p1\": {\"Score\": 120, \"Nickname\": \"Ann\", \"Avatar\": 1}, " +
                                       "\"p2\": {\"Score\": 300, \"Nickname\": \"Bob\", \"Avatar\": 3}, \"p3\": {\"Score\": 50, \"Nickname\": \"Cid\", \"Avatar\": 0}}}";

        private static string Uid(string output)
        {
            // Gives an empty string when no sign-in line is logged; in an offline run the UID is
            // the word offline.
            return Regex.Match(output, @"User authenticated\. UID: (\w+)").Groups[1].Value;
        }

        [Fact]
        public void RemoteValuesAreAppliedAfterTheFetchAndABadOneIsLogged()
        {
            using (var run = HostRun.WithConsents())
            {
                // Each value is itself JSON inside a string: economy parses to an empty category
                // list, while continue_ad does not parse and must leave the default
                // ContinueAdConfig in place.
                run.Write("Firebase/remoteconfig.json", "{\"economy\": \"{\\\"itemCategories\\\": []}\", \"continue_ad\": \"not json\"}");
                string output = run.Run("wait 3", "screen", "hapi GetConfig ContinueAdConfig");

                Assert.DoesNotContain("Customization", HostRun.Screen(output, 0));
                Assert.Contains("Warning: JSON parse error", output);
                Assert.Contains("HApi.GetConfig = {\"buttonVisibleTime\":5.0,", output);
                Assert.False(string.IsNullOrEmpty((string) run.Prefs["CalsaLio.Config.lastFetchTime"]));
            }
        }

        [Fact]
        public void FirstStartSignsInAnonymouslyAndTheNextKeepsTheUid()
        {
            using (var run = HostRun.WithConsents())
            {
                string first = run.Run("wait 3");
                string second = run.Run("wait 3");

                Assert.Contains("[Auth] Anonymous sign in success.", first);
                Assert.Contains("[ConnectionMonitor] Status: online.", first);
                // IndexOf gives -1 for a missing line, so this also fails if leaderboards never
                // initialize; they must start only after authentication.
                Assert.True(first.IndexOf("[Leaderboards] Initializing...") > first.IndexOf("User authenticated"));
                Assert.Equal("anonymous", (string) run.Prefs["CalsaLio.Auth.authProvider"]);
                Assert.DoesNotContain("Sign in anonymous", second);
                Assert.Equal(Uid(first), Uid(second));
            }
        }

        [Fact]
        public void OfflineSignInReportsOfflineAndTriesAgainLater()
        {
            using (var run = HostRun.WithConsents())
            {
                run.Environment["CALSALIO_FIREBASE_OFFLINE"] = "1";
                // The test expects exactly two failed attempts in seven seconds: the first and one
                // retry.
                string output = run.Run("wait 7");

                Assert.Equal("offline", Uid(output));
                Assert.Contains("[ConnectionMonitor] Status: offline.", output);
                Assert.Equal(2, Regex.Matches(output, "Anonymous sign in error").Count);
                Assert.Equal("offline", (string) run.Prefs["CalsaLio.Auth.authProvider"]);
            }
        }

        [Fact]
        public void LeaderboardWindowListsTheTopPlayersAndItsCloseButtonDestroysIt()
        {
            using (var run = HostRun.WithConsents())
            {
                run.Write("Firebase/database.json", PLAYERS);
                string output = run.Run("wait 3", "tap Leaderboard", "wait 1", "screen", "tap Close", "wait 1", "screen");

                string window = HostRun.Screen(output, 0);
                int bob = window.IndexOf("Nickname \"Bob\""), ann = window.IndexOf("Nickname \"Ann\""), cid = window.IndexOf("Nickname \"Cid\"");
                // bob > 0 checks that Bob was found at all, and the order checks ranking by
                // descending score: 300, 120, 50.
                Assert.True(bob > 0 && bob < ann && ann < cid);
                Assert.Contains("Place \"1st\"", window);
                Assert.Contains("Avatar <Avatar3>", window);
                // The player has no score yet, so their own best shows 0.
                Assert.Contains("BestScore \"Best 0\"", window);
                Assert.DoesNotContain("LeaderboardWindow", HostRun.Screen(output, 1));
            }
        }

        [Fact]
        public void GameEndWithANewBestScoreWritesItToMyEntry()
        {
            using (var run = HostRun.WithConsents())
            {
                // The game ends on a loss with 500 as its score, which becomes the score stored in
                // the player's entry under their UID.
                string output = run.Run("wait 3", "hapi StartGame", "hapi SetCurrentScore 500", "hapi LoseGame", "wait 1");

                JToken entry = run.Json("Firebase/database.json")["Leaderboard"][Uid(output)];
                Assert.Equal(500, (int) entry["Score"]);
                Assert.Equal((string) run.Prefs["CalsaLio.Profile.Nickname"], (string) entry["Nickname"]);
            }
        }

        [Fact]
        public void NicknameIsTrimmedAndWrittenToMyEntryAndABlankOneKeepsIt()
        {
            using (var run = HostRun.WithConsents())
            {
                // The first nickname has spaces on both sides and is stored as Zed; the second is
                // spaces only and must leave Zed unchanged.
                string output = run.Run("wait 3", "tap Leaderboard", "wait 1", "type Nickname   Zed  ", "wait 1", "type Nickname    ", "wait 1", "screen");

                Assert.Contains("Nickname [Zed]", HostRun.Screen(output, 0));
                Assert.Contains("Nickname \"Zed\"", HostRun.Screen(output, 0));
                Assert.Equal("Zed", (string) run.Prefs["CalsaLio.Profile.Nickname"]);
                Assert.Equal("Zed", (string) run.Json("Firebase/database.json")["Leaderboard"][Uid(output)]["Nickname"]);
            }
        }

        [Fact]
        public void ChoosingAnAvatarStoresItAndUpdatesTheViewsAndMyEntry()
        {
            using (var run = HostRun.WithConsents())
            {
                // ChooseAvatar(Clone)#6 is the sixth button, which the assertions below show
                // stores avatar index 5.
                string output = run.Run("wait 3", "tap Leaderboard", "wait 1", "tap AvatarsWindowButton", "wait 1", "screen",
                    "tap ChooseAvatar(Clone)#6", "wait 1", "screen");

                Assert.Equal(6, Regex.Matches(HostRun.Screen(output, 0), "ChooseAvatar").Count);
                string after = HostRun.Screen(output, 1);
                Assert.Contains("CurrentAvatar <Avatar5>", after);
                // The chosen frame is printed indented under the Avatar5 entry in the selection
                // list.
                Assert.Contains("Avatar <Avatar5>\n        Frame \"(chosen)\"", after);
                Assert.Equal(5, (int) run.Prefs["CalsaLio.Profile.Avatar"]);
                Assert.Equal(5, (int) run.Json("Firebase/database.json")["Leaderboard"][Uid(output)]["Avatar"]);
            }
        }
    }
}
