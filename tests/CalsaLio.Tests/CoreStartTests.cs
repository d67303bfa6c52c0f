/*
 * Starts one run with both consents and checks from the printed output that the contexts map their
 * bindings, the configs load, the launch event is sent and the Gameplay scene shows its idle menu
 * rather than in-game or loading controls.
 */
using System.Linq;
using Xunit;

namespace CalsaLio.Tests
{
    // J3: the Core start, from the first scene with both consents stored.
    public class CoreStartTests
    {
        [Fact]
        public void CoreStartBindsLaunchesAndReachesTheGameplayUi()
        {
            using (var run = HostRun.WithConsents())
            {
                string output = run.Run("wait 3", "screen", "exists Loader", "exists SplashCanvas", "hapi GetSoftCurrency");

                Assert.Contains("[CoreContext] mapBindings()", output);
                Assert.Contains("[WindowContext] mapBindings()", output);
                Assert.Contains("[Config] Found 13 configs", output);
                Assert.Contains("Sending analytics event: launch ", output);
                Assert.Contains("[GameplayUIContext] mapBindings()", output);
                Assert.Contains("Scene loaded: Gameplay\n", output);
                string screen = HostRun.Screen(output, 0);
                Assert.Contains("Customization \"Customize\"", screen);
                Assert.Contains("Leaderboard \"Leaderboard\"", screen);
                Assert.Contains("Settings \"Settings\"", screen);
                Assert.DoesNotContain("Replay", screen);
                Assert.DoesNotContain("Pause", screen);
                Assert.DoesNotContain("Loading", screen);
                Assert.Contains("exists Loader: False", output);
                Assert.Contains("exists SplashCanvas: False", output);
                Assert.Contains("HApi.GetSoftCurrency = 0", output);
                // Every line starting with Error or Exception is cut to its text before the second
                // colon, and the launch data download error must be the only one.
                Assert.Equal(new[] { "Error: LaunchData download error" },
                    output.Split('\n').Where(l => l.StartsWith("Error") || l.StartsWith("Exception")).Select(l => l.Split(':')[0] + ":" + l.Split(':')[1]));
            }
        }
    }
}
