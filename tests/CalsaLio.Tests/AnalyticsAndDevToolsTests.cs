/*
 * Drives a run through screens and HApi calls, then checks the event logs the host writes for each
 * analytics service, and HApi's dev actions model as the driver prints it.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CalsaLio.Tests
{
    // J18 analytics and J21 dev tools.
    public class AnalyticsAndDevToolsTests
    {
        [Fact]
        public void EventsOfTheJobsReachEveryConfiguredServiceWithTheCommonParameters()
        {
            using (var run = HostRun.WithConsents())
            {
                run.Run("wait 3", "tap Settings", "wait 1", "tap Sfx", "wait 1", "tap SettingsWindow(Clone)/Close", "wait 1",
                    "hapi StartGame", "wait 1", "tap Pause", "wait 2", "tap Resume", "wait 1", "hapi SetCurrentScore 12", "hapi LoseGame", "wait 1",
                    "hapi SendAnalyticsEvent level_done level=3 mode=hard");

                // Each log holds one JSON object per line; HBI keeps the event name under
                // parameters.event_name and the other two under event, so the three name lists are
                // compared in order.
                string[] hbi = File.ReadAllLines(Path.Combine(run.DataFolder, "HBI.log"));
                string[] appsFlyer = File.ReadAllLines(Path.Combine(run.DataFolder, "AppsFlyer.log"));
                string[] firebase = File.ReadAllLines(Path.Combine(run.DataFolder, "Firebase/analytics.log"));
                string[] names = hbi.Select(l => (string) JObject.Parse(l)["parameters"]["event_name"]).ToArray();
                Assert.Equal(names, appsFlyer.Select(l => (string) JObject.Parse(l)["event"]));
                Assert.Equal(names, firebase.Select(l => (string) JObject.Parse(l)["event"]));
                // The list pins the exact order, from the events sent before launch to the custom
                // level_done event last.
                Assert.Equal(new[] { "name_changed", "avatar_changed", "launch", "launch_opened", "options_clicked", "sound_turned_off", "options_closed",
                    "game_started", "game_paused", "game_resumed", "hscore_10", "reward_shown", "game_finished", "level_done" }, names);
                // The last event is the custom one: the driver turned level=3 into an int and mode
                // into a string, and the common parameters are added beside them.
                JToken custom = JObject.Parse(hbi.Last())["parameters"];
                Assert.Equal(3, (int) custom["level"]);
                Assert.Equal("hard", (string) custom["mode"]);
                Assert.Equal(12, (int) custom["best_score"]);
                Assert.Equal(1, (int) custom["games"]);
                Assert.Equal(1, (int) custom["sessions"]);
                Assert.True((bool) custom["online"]);
                Assert.Equal("online", (string) custom["id_type"]);
                // Five taps: Settings, Sfx, Close, Pause and Resume; the value is read as a double
                // and then cast to int.
                Assert.Equal(5, (int) (double) custom["taps"]);
            }
        }

        [Fact]
        public void HApiAddsAndRemovesDevActionsAndTheDevViewSwitchesItselfOff()
        {
            using (var run = HostRun.WithConsents())
            {
                string output = run.Run("wait 3", "hapi AddCustomDevAction Heal", "hapi AddCustomDevAction Win", "devactions",
                    "hapi RemoveCustomDevAction Heal", "devactions", "exists Development");

                // The trailing newline makes the whole printed list match, so Heal and Win, in
                // that order, are the only actions.
                Assert.Contains("Dev actions: Heal, Win\n", output);
                Assert.Contains("Dev actions: Win\n", output);
                Assert.Contains("exists Development: False", output);
                Assert.DoesNotContain("Exception", output);
            }
        }
    }
}
