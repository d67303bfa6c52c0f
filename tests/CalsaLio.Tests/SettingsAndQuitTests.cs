/*
 * Starts the driver with both consents and checks the settings window, the quit window, the back
 * key and the gameplay UI colours by tapping controls and reading the log, the printed screens and
 * the prefs. Opening and closing windows and switching toggles are checked through the sounds they
 * log.
 */
using Xunit;

namespace CalsaLio.Tests
{
    // J15 settings, J16 quit, J17 back key, J23 UI theming.
    public class SettingsAndQuitTests
    {
        [Fact]
        public void SettingsTogglesAreStoredAndSwitchTheMixerAndAboutOpensItsWindow()
        {
            using (var run = HostRun.WithConsents())
            {
                // Turns Sfx off, then Music off, opens About and prints the screen; then closes
                // About and prints again.
                string output = run.Run("wait 3", "tap Settings", "wait 1", "tap Sfx", "wait 1", "tap Music", "wait 1", "tap About", "wait 1", "screen",
                    "tap AboutWindow(Clone)/Close", "wait 1", "screen");

                Assert.Contains("plays 'openwindow'", output);
                // With Sfx off only music is left, then with Music off nothing is, so the
                // MusicOnly snapshot is logged before None.
                Assert.True(output.IndexOf("Mixer snapshot 'MusicOnly'") < output.IndexOf("Mixer snapshot 'None'"));
                Assert.Contains("plays 'untoggletoggle'", output);
                Assert.Equal(0, (int) run.Prefs["CalsaLio.Audio.Sfx"]);
                Assert.Equal(0, (int) run.Prefs["CalsaLio.Audio.Music"]);
                string open = HostRun.Screen(output, 0);
                // The off state is read from the indented tree the screen prints, with the handle
                // nested under the toggle.
                Assert.Contains("Sfx [off] \"Sound\"\n      Handle\n        Off \"off\"", open);
                Assert.Contains("AboutWindow(Clone)\n    Title \"About\"", open);
                Assert.DoesNotContain("AboutWindow", HostRun.Screen(output, 1));
                Assert.Contains("plays 'closewindow'", output);
            }
        }

        [Fact]
        public void QuitWindowClosesTheApplication()
        {
            using (var run = HostRun.WithConsents())
            {
                string output = run.Run("wait 3", "tap Quit", "wait 1", "screen", "tap CloseApplication", "wait 1", "screen");

                Assert.Contains("QuitWindow(Clone)\n    Question \"Do you want to quit?\"", HostRun.Screen(output, 0));
                // Once the application quits, the later screen command and the appended quit line
                // print nothing, so the output ends here.
                Assert.EndsWith("Application quit\n", output);
                // Only one piece of the split holds an end marker, the screen taken before
                // quitting.
                Assert.Single(output.Split("--- screen ---"), s => s.Contains("--- end ---"));
            }
        }

        [Fact]
        public void QuitWindowCloseButtonLeavesTheGameRunning()
        {
            using (var run = HostRun.WithConsents())
            {
                string output = run.Run("wait 3", "tap Quit", "wait 1", "tap QuitWindow(Clone)/Close", "wait 1", "screen", "hapi GetSoftCurrency");

                Assert.DoesNotContain("QuitWindow", HostRun.Screen(output, 0));
                // A host that still answers a HApi call shows the game was not closed.
                Assert.Contains("HApi.GetSoftCurrency = 0", output);
            }
        }

        [Fact]
        public void BackKeyClicksTheTopmostBackHandler()
        {
            using (var run = HostRun.WithConsents())
            {
                // Each back closes the topmost window, About and then Settings; with none left,
                // the third back opens the quit window.
                string output = run.Run("wait 3", "tap Settings", "wait 1", "tap About", "wait 1", "back", "wait 1", "screen",
                    "back", "wait 1", "screen", "back", "wait 1", "screen");

                string first = HostRun.Screen(output, 0);
                Assert.DoesNotContain("AboutWindow", first);
                Assert.Contains("SettingsWindow", first);
                Assert.DoesNotContain("SettingsWindow", HostRun.Screen(output, 1));
                Assert.Contains("QuitWindow(Clone)", HostRun.Screen(output, 2));
            }
        }

        [Fact]
        public void ColoursAndFontComeFromTheGameplayUiConfig()
        {
            using (var run = HostRun.WithConsents())
            {
                string output = run.Run("wait 3", "screen");

                string screen = HostRun.Screen(output, 0);
                Assert.Contains("TopBar #262633", screen);
                Assert.Contains("CurrentScore \"0\" (font Roboto)", screen);
                Assert.Contains("SoftCurrency \"0\" (font Roboto)", screen);
            }
        }
    }
}
