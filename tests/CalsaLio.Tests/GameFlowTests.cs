/*
 * Plays games through HApi calls, taps and background/foreground lines, and checks the printed
 * screens, HApi's callbacks, the Firebase analytics log and the stored statistics. Screens are
 * indexed from zero in the order their screen lines run. Timing matters: a loss after a 20 s game
 * brings the continue offer and a 1 s game does not, and the offer's skip button and its end are
 * reached only by waiting.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CalsaLio.Tests
{
    // J8 game flow, J9 continue offer, J19 statistics, J20 audio and custom save: the calls a game
    // makes through HApi, and the player's taps.
    public class GameFlowTests
    {
        [Fact]
        public void StartPauseResumeAndRestartDriveTheUiAndTheCallbacks()
        {
            using (var run = HostRun.WithConsents())
            {
                // Screens: 0 while playing, 1 while paused, 2 straight after Restart, 3 two
                // seconds later.
                string output = run.Run("wait 3", "hapi StartGame", "hapi SetCurrentScore 42", "wait 1", "screen",
                    "tap Pause", "wait 2", "screen", "tap Resume", "wait 1", "tap Pause", "wait 2", "tap Restart", "screen", "wait 2", "screen");

                string playing = HostRun.Screen(output, 0);
                Assert.Contains("CurrentScore \"42\"", playing);
                Assert.Contains("Pause \"Pause\"", playing);
                Assert.DoesNotContain("Quit", playing);
                Assert.DoesNotContain("Anchor", playing);
                string paused = HostRun.Screen(output, 1);
                Assert.Contains("Resume \"Resume\"", paused);
                Assert.Contains("Restart \"Restart\"", paused);
                // The pause callback fires with True on pausing and with False on resuming, in
                // that order.
                Assert.True(output.IndexOf("HApi.OnGamePause(True)") < output.IndexOf("HApi.OnGamePause(False)"));
                Assert.Contains("Loading \"Loading...\"", HostRun.Screen(output, 2));
                string restarted = HostRun.Screen(output, 3);
                Assert.Contains("CurrentScore \"0\"", restarted);
                Assert.Contains("Customization \"Customize\"", restarted);
                Assert.DoesNotContain("Loading", restarted);
                // Splitting on the load line and subtracting one counts Gameplay loads: one at
                // start and one for the restart.
                Assert.Equal(2, output.Split("Scene loaded: Gameplay\n").Length - 1);
            }
        }

        [Fact]
        public void LeavingTheScreenPausesARunningGameAndLogsFocusLostThenResume()
        {
            using (var run = HostRun.WithConsents())
            {
                string output = run.Run("wait 3", "hapi StartGame", "wait 1", "background", "foreground", "wait 1", "screen");

                Assert.Contains("HApi.OnGamePause(True)", output);
                Assert.Contains("Resume \"Resume\"", HostRun.Screen(output, 0));
                string[] events = File.ReadAllLines(Path.Combine(run.DataFolder, "Firebase/analytics.log"))
                    .Select(line => (string) JObject.Parse(line)["event"]).ToArray();
                // Only focus_lost and resume are taken from the log, so other events may fall
                // between them, but these two must each appear once and in this order.
                Assert.Equal(new[] { "focus_lost", "resume" }, events.Where(name => name == "focus_lost" || name == "resume"));
            }
        }

        [Fact]
        public void AGameLostWhilePausingShowsOnlyTheResultButtons()
        {
            using (var run = HostRun.WithConsents())
            {
                // Going to the background pauses the running game, so LoseGame arrives while it is
                // paused.
                string output = run.Run("wait 3", "hapi StartGame", "background", "foreground", "hapi LoseGame", "wait 2", "screen");

                string ended = HostRun.Screen(output, 0);
                Assert.Contains("Replay \"Replay\"", ended);
                Assert.DoesNotContain("Restart", ended);
                Assert.DoesNotContain("Settings", ended);
            }
        }

        [Fact]
        public void LossAfterALongGameOffersTheContinueAdAndWatchingItContinues()
        {
            using (var run = HostRun.WithConsents())
            {
                // Screen 0 comes one second after a loss that followed a 20 s game and shows
                // Continue without the skip button, which screen 1 shows two seconds later; screen
                // 2 follows the rewarded ad.
                string output = run.Run("wait 3", "hapi StartGame", "wait 20", "hapi LoseGame", "wait 1", "screen", "wait 2", "screen",
                    "tap Continue", "wait 6", "screen");

                string offer = HostRun.Screen(output, 0);
                Assert.Contains("Continue \"Continue\"", offer);
                Assert.DoesNotContain("SkipContinue", offer);
                Assert.Contains("SkipContinue \"No thanks\"", HostRun.Screen(output, 1));
                Assert.Contains("[MoPub] Rewarded video shown", output);
                Assert.Contains("HApi.OnGameContinue()", output);
                string continued = HostRun.Screen(output, 2);
                Assert.Contains("Pause \"Pause\"", continued);
                Assert.DoesNotContain("Continue", continued);
                // A continued game is not counted as played, so the counter was never stored.
                Assert.False(run.Prefs.ContainsKey("CalsaLio.Statistics.gamesPlayed"));
            }
        }

        /// <summary>
        /// Either a tap on the skip button, already shown 3 s after the loss, or four more seconds
        /// of waiting ends the offer and the game.
        /// </summary>
        [Theory]
        [InlineData("tap SkipContinue")]
        [InlineData("wait 4")]
        public void SkippingTheOfferOrLettingItRunOutEndsTheGame(string line)
        {
            using (var run = HostRun.WithConsents())
            {
                string output = run.Run("wait 3", "hapi StartGame", "hapi SetCurrentScore 30", "wait 20", "hapi LoseGame", "wait 3",
                    line, "wait 2", "screen");

                string ended = HostRun.Screen(output, 0);
                Assert.Contains("Replay \"Replay\"", ended);
                // The score of 30 set during the game becomes the best score once the game ends.
                Assert.Contains("BestScore \"Best 30\"", ended);
                Assert.DoesNotContain("Continue", ended);
                Assert.DoesNotContain("HApi.OnGameContinue()", output);
                Assert.Equal(1, (int) run.Prefs["CalsaLio.Statistics.gamesPlayed"]);
            }
        }

        /// <summary>
        /// A 1 s game earns no offer, and neither does a 20 s game when every ad load fails, which
        /// "all" sets.
        /// </summary>
        [Theory]
        [InlineData("wait 1", "")]
        [InlineData("wait 20", "all")]
        public void LossAfterAShortGameOrWithNoAdReadyEndsTheGameAtOnce(string gameLength, string failingUnits)
        {
            using (var run = HostRun.WithConsents())
            {
                run.Environment["CALSALIO_MOPUB_FAIL_LOAD"] = failingUnits;
                string output = run.Run("wait 3", "hapi StartGame", gameLength, "hapi LoseGame", "wait 2", "screen");

                string ended = HostRun.Screen(output, 0);
                Assert.Contains("Replay \"Replay\"", ended);
                Assert.DoesNotContain("Continue", ended);
                Assert.Equal(1, (int) run.Prefs["CalsaLio.Statistics.gamesPlayed"]);
            }
        }

        [Fact]
        public void LifetimeCountersPersistAcrossRuns()
        {
            using (var run = HostRun.WithConsents())
            {
                // Each Quit tap is counted while the run goes on, giving three taps; the game
                // started after them is the one counted as played.
                run.Run("wait 3", "tap Quit", "tap Quit", "tap Quit", "hapi StartGame", "hapi LoseGame", "wait 1");
                string second = run.Run("wait 3", "hapi GetGamesPlayedCount");

                Assert.Contains("HApi.GetGamesPlayedCount = 1", second);
                // Two runs make two sessions; taps are stored as a string, unlike the int
                // counters.
                Assert.Equal(2, (int) run.Prefs["CalsaLio.Statistics.sessionsCount"]);
                Assert.Equal("3", (string) run.Prefs["CalsaLio.Statistics.tapsCount"]);
            }
        }

        [Fact]
        public void StoredAudioSettingsAreAppliedAtStartAndHApiPlaysClips()
        {
            using (var run = HostRun.WithConsents())
            {
                // Music at 0 in the stored prefs leaves only sound effects on, so the SfxOnly
                // snapshot is chosen at start.
                run.Write("PlayerPrefs.json", "{\"CalsaLio.Privacy.GDPRConsent\": 1, \"CalsaLio.Privacy.AdsConsent\": 1, \"CalsaLio.Audio.Music\": 0}");
                string output = run.Run("wait 3", "hapi PlaySfx boom", "hapi PlayMusic theme");

                Assert.Contains("[Audio] Mixer snapshot 'SfxOnly'", output);
                Assert.Contains("[Audio] SFX plays 'boom' on Sfx", output);
                Assert.Contains("[Audio] Music plays 'theme' on Music", output);
            }
        }

        [Fact]
        public void CustomSaveIsNewUntilSetAndThenRoundTripsAcrossRuns()
        {
            using (var run = HostRun.WithConsents())
            {
                // Before any save is set, GetCustomSave gives a GameSave with level 0; the 7 set
                // in the first run is read back by the second.
                string first = run.Run("wait 3", "hapi GetCustomSave", "hapi SetCustomSave 7");
                string second = run.Run("wait 3", "hapi GetCustomSave");

                Assert.Contains("HApi.GetCustomSave = 0", first);
                Assert.Contains("HApi.GetCustomSave = 7", second);
            }
        }
    }
}
