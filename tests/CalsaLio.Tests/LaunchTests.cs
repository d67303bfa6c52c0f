/*
 * Drives the host from a fresh data folder through the launch-data download and the consent
 * windows, reading the log, the printed screens and the stored prefs. Without CALSALIO_WWW_HOST
 * the download fails and the terms window shows; a LocalServer named by that variable supplies
 * other launch data. Runs that share a HostRun also share its data folder, so a later run sees the
 * consents an earlier one stored.
 */
using System.Linq;
using Xunit;

namespace CalsaLio.Tests
{
    // J1 launch and J2 GDPR consent, from the first scene as the host starts it.
    public class LaunchTests
    {
        [Fact]
        public void OfflineLaunchShowsTheTermsWindow()
        {
            using (var run = new HostRun())
            {
                string output = run.Run("wait 2", "screen");

                Assert.Contains("LaunchData download error", output);
                Assert.Contains("Scene loaded: GDPRScene", output);
                Assert.Contains("TermsAccept \"Accept\"", HostRun.Screen(output, 0));
            }
        }

        [Theory]
        [InlineData("AdsAccept", 1)]
        [InlineData("AdsDecline", 0)]
        public void TermsThenAdsPolicyStoreTheConsentsAndReachCore(string adsButton, int adsConsent)
        {
            using (var run = new HostRun())
            {
                // The screen is printed after accepting the terms but before the ads button is
                // tapped, so screen 0 is the ads window.
                string output = run.Run("wait 2", "tap TermsAccept", "wait 1", "screen", "tap " + adsButton, "wait 1");

                Assert.Contains("AdsAccept \"Yes\"", HostRun.Screen(output, 0));
                Assert.Contains("Scene loaded: Core", output);
                Assert.Equal(1, (int) run.Prefs["CalsaLio.Privacy.GDPRConsent"]);
                Assert.Equal(adsConsent, (int) run.Prefs["CalsaLio.Privacy.AdsConsent"]);
            }
        }

        [Fact]
        public void DecliningTheTermsShowsTheConsentWindowThenTheTermsAgain()
        {
            using (var run = new HostRun())
            {
                // Screen 0 is the consent window shown after declining, and screen 1 is the terms
                // window shown again after closing it.
                string output = run.Run("wait 2", "tap TermsDecline", "wait 1", "screen", "tap ConsentClose", "wait 1", "screen");

                string consent = HostRun.Screen(output, 0);
                Assert.Contains("ConsentClose \"OK\"", consent);
                Assert.DoesNotContain("TermsAccept", consent);
                Assert.Contains("TermsAccept \"Accept\"", HostRun.Screen(output, 1));
                Assert.DoesNotContain("ConsentClose", HostRun.Screen(output, 1));
                // Prefs gives an empty object when the file is absent, so this holds whether or
                // not a prefs file was written at all.
                Assert.False(run.Prefs.ContainsKey("CalsaLio.Privacy.GDPRConsent"));
            }
        }

        [Fact]
        public void TappingALinkInTheTermsOpensItsUrlAndPlainTextOpensNothing()
        {
            using (var run = new HostRun())
            {
                string output = run.Run("wait 2", "tap Terms Please", "tap Terms Privacy Policy", "tap Terms Terms of Service");

                // Only log lines that report an opened URL are kept; tapping the plain word must
                // add none, and the two links must appear in tap order.
                string[] opened = output.Split('\n').Where(line => line.Contains("Open URL")).ToArray();
                Assert.Equal(new[] { "Log: Open URL: https://calsalio.example/privacy", "Log: Open URL: https://calsalio.example/terms" }, opened);
            }
        }

        [Fact]
        public void SecondLaunchWithBothConsentsGoesStraightToCore()
        {
            using (var run = new HostRun())
            {
                run.Run("wait 2", "tap TermsAccept", "wait 1", "tap AdsAccept", "wait 1");
                // A second run on the same data folder, which now holds both consents from the
                // first.
                string output = run.Run("wait 2", "screen");

                Assert.Contains("Scene loaded: Core", output);
                Assert.DoesNotContain("TermsAccept", HostRun.Screen(output, 0));
            }
        }

        [Fact]
        public void LaunchDataWithGdprOffSetsTheConsentsAndLoadsCore()
        {
            using (var server = new LocalServer("{\"enabledGDPR\": false}"))
            using (var run = new HostRun())
            {
                run.Environment["CALSALIO_WWW_HOST"] = server.Url;
                string output = run.Run("wait 2");

                Assert.DoesNotContain("Scene loaded: GDPRScene", output);
                Assert.Contains("Scene loaded: Core", output);
                Assert.Equal(1, (int) run.Prefs["CalsaLio.Privacy.GDPRConsent"]);
                Assert.Equal(1, (int) run.Prefs["CalsaLio.Privacy.AdsConsent"]);
            }
        }

        [Fact]
        public void LaunchDataThatIsNotJsonKeepsTheDefault()
        {
            // The server answers any path with this HTML body, so the download succeeds but
            // parsing fails and the terms window stays.
            using (var server = new LocalServer("<html>maintenance</html>"))
            using (var run = new HostRun())
            {
                run.Environment["CALSALIO_WWW_HOST"] = server.Url;
                string output = run.Run("wait 2", "screen");

                Assert.Contains("LaunchData parse error", output);
                Assert.Contains("TermsAccept \"Accept\"", HostRun.Screen(output, 0));
            }
        }
    }
}
