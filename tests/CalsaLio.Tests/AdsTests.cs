/*
 * Runs the host through the ad flows and checks its printed output, stored prefs and the SDK's
 * written state. Each test opens a HostRun with both consents stored and feeds it driver lines
 * such as wait, tap, screen and hapi. Some tests first set environment variables or write a remote
 * config to change how ads load, play or are allowed. Screen dumps are taken from the output by
 * index, counting screen lines from zero.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace CalsaLio.Tests
{
    // J10 ads and J22 remove ads.
    public class AdsTests
    {
        /// <summary>
        /// Counts literal, non-overlapping occurrences; Regex.Escape keeps the brackets and dots in
        /// texts like "[MoPub] Interstitial shown" from acting as pattern syntax.
        /// </summary>
        private static int Count(string output, string text)
        {
            return Regex.Matches(output, Regex.Escape(text)).Count;
        }

        [Fact]
        public void DeathInterstitialFollowsTheFrequencyRulesAndTheAdBookkeeping()
        {
            using (var run = HostRun.WithConsents())
            {
                // First ad: over 60 s and 3 deaths; next ads: over 90 s and 2 deaths since the last ad.
                string output = run.Run("wait 61", "hapi StartGame", "hapi LoseGame", "hapi StartGame", "hapi LoseGame", "wait 1", "hapi GetGamesPlayedCount",
                    "hapi StartGame", "hapi LoseGame", "wait 1", "screen", "wait 3", "screen",
                    "hapi StartGame", "hapi LoseGame", "hapi StartGame", "hapi LoseGame", "wait 1", "hapi GetGamesPlayedCount",
                    "wait 90", "hapi StartGame", "hapi LoseGame", "wait 4");

                // Both GetGamesPlayedCount calls print a line holding this marker, so the output
                // splits into three parts: before the first call (two deaths after 61 s, too few
                // for an ad), between the calls (the third death with its ad, then two quick
                // deaths that must not earn another) and after the second call (one death after
                // wait 90, which does).
                string[] parts = output.Split("HApi.GetGamesPlayedCount");
                Assert.Equal(0, Count(parts[0], "[MoPub] Interstitial shown"));
                Assert.Equal(1, Count(parts[1], "[MoPub] Interstitial shown: death-unit"));
                Assert.Equal(1, Count(parts[2], "[MoPub] Interstitial shown: death-unit"));
                // One second after the third death the loading text is still on screen; three
                // seconds later it must be gone.
                Assert.Contains("Loading \"Loading...\"", HostRun.Screen(output, 0));
                Assert.True(parts[1].IndexOf("Mixer snapshot 'SfxOnly'") < parts[1].IndexOf("Mixer snapshot 'Both'"));
                Assert.DoesNotContain("Loading", HostRun.Screen(output, 1));
                Assert.Equal(2, (int) run.Prefs["CalsaLio.Statistics.adsDisplayedCount"]);
            }
        }

        [Fact]
        public void RestartInterstitialShowsAfterARestartWhenItsRulesAllow()
        {
            using (var run = HostRun.WithConsents())
            {
                // The remote config value is itself a JSON string, hence the doubled escaping; it
                // turns the death ad off, so three deaths after 61 s show none.
                run.Write("Firebase/remoteconfig.json", "{\"interstitial_ads\": \"{\\\"isDeathAdEnabled\\\": false}\"}");
                string output = run.Run("wait 61", "hapi StartGame", "hapi LoseGame", "hapi StartGame", "hapi LoseGame",
                    "hapi StartGame", "hapi LoseGame", "wait 3", "tap Replay", "wait 1");

                Assert.Equal(0, Count(output, "death-unit"));
                // LastIndexOf finds the GameplayUI load that follows the Replay tap, and the
                // restart ad must come after it.
                Assert.True(output.IndexOf("[MoPub] Interstitial shown: restart-unit") > output.LastIndexOf("Scene loaded: GameplayUI"));
            }
        }

        /// <summary>
        /// Each row but the first sets one failure variable to "all": an ad closed early or failing
        /// to play still calls back with False, while a failed load leaves the ad not ready and the
        /// callback never runs, so watched is null.
        /// </summary>
        [Theory]
        [InlineData("", "", "True", "True")]
        [InlineData("CALSALIO_MOPUB_CLOSE_EARLY", "all", "True", "False")]
        [InlineData("CALSALIO_MOPUB_FAIL_PLAY", "all", "True", "False")]
        [InlineData("CALSALIO_MOPUB_FAIL_LOAD", "all", "False", null)]
        public void CustomRewardAdCallsBackWhetherItWasWatchedToTheEnd(string setting, string units, string ready, string watched)
        {
            using (var run = HostRun.WithConsents())
            {
                // An empty setting leaves the environment as it is, the baseline in which the ad
                // is ready and watched to the end.
                if (setting.Length > 0)
                {
                    run.Environment[setting] = units;
                }
                string output = run.Run("wait 3", "hapi IsCustomRewardAdReady", "hapi ShowCustomRewardAd", "wait 6");

                Assert.Contains("HApi.IsCustomRewardAdReady = " + ready, output);
                if (watched == null)
                {
                    Assert.DoesNotContain("HApi.ShowCustomRewardAd callback", output);
                }
                else
                {
                    Assert.Contains("HApi.ShowCustomRewardAd callback(" + watched + ")", output);
                }
            }
        }

        [Fact]
        public void AdsConsentToggleStoresTheConsentAndPassesItToTheSdk()
        {
            using (var run = HostRun.WithConsents())
            {
                // The ads consent starts out on, so a single tap on the toggle must turn it off.
                run.Run("wait 3", "tap Settings", "wait 1", "tap AdsConsent", "wait 1");

                Assert.Equal(0, (int) run.Prefs["CalsaLio.Privacy.AdsConsent"]);
                Assert.False((bool) run.Json("MoPub.json")["consent"]);
            }
        }

        [Fact]
        public void RemoveAdsButtonStaysHiddenSinceNoProductIsForSale()
        {
            using (var run = HostRun.WithConsents())
            {
                // Dumps before and after a loss cover both screens where the button could show;
                // Replay in the second confirms it is the result screen.
                string output = run.Run("wait 3", "screen", "hapi StartGame", "hapi LoseGame", "wait 2", "screen");

                Assert.DoesNotContain("RemoveAds", HostRun.Screen(output, 0));
                Assert.DoesNotContain("RemoveAds", HostRun.Screen(output, 1));
                Assert.Contains("Replay", HostRun.Screen(output, 1));
            }
        }
    }
}
