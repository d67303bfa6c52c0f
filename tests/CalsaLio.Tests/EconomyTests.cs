/*
 * Checks soft currency, the currency bonus, customization purchases and the retention bonus
 * through HApi calls, taps and screen dumps. Some tests call Run twice on one HostRun and expect
 * the second run to see what the first stored; others write PlayerPrefs.json before the first run
 * to start from a chosen state.
 */
using System;
using Xunit;

namespace CalsaLio.Tests
{
    // J11 soft currency, J12 currency bonus, J13 customization, J14 retention bonus.
    public class EconomyTests
    {
        [Fact]
        public void SoftCurrencyIsAddedAndRemovedOnlyWhenTheBalanceSufficesAndPersists()
        {
            using (var run = HostRun.WithConsents())
            {
                // 150 is added; removing 500 must fail and leave the balance, removing 20 must
                // succeed and leave 130, which the second run reads back.
                string first = run.Run("wait 3", "hapi AddSoftCurrency 150", "hapi TryRemoveSoftCurrency 500", "hapi TryRemoveSoftCurrency 20",
                    "hapi GetSoftCurrency", "wait 1", "screen");
                string second = run.Run("wait 3", "hapi GetSoftCurrency");

                Assert.Contains("HApi.TryRemoveSoftCurrency = False", first);
                Assert.Contains("HApi.TryRemoveSoftCurrency = True", first);
                Assert.Contains("HApi.GetSoftCurrency = 130", first);
                Assert.Contains("SoftCurrency \"130\"", HostRun.Screen(first, 0));
                Assert.Contains("HApi.GetSoftCurrency = 130", second);
                // The stored balance counts only the successful removal as spent.
                Assert.Contains("\"added\":150,\"spent\":20", (string) run.Prefs["CalsaLio.Statistics.softCurrencyBalance"]);
            }
        }

        /// <summary>
        /// With CALSALIO_MOPUB_CLOSE_EARLY empty the ad is watched and the bonus of 50 lifts 150 to
        /// 200; with "all" the ad closes early and the balance stays at 150.
        /// </summary>
        [Theory]
        [InlineData("", 200, true)]
        [InlineData("all", 150, false)]
        public void CurrencyBonusPaysOutOnlyWhenItsAdIsWatchedToTheEnd(string closedEarly, int balance, bool paid)
        {
            using (var run = HostRun.WithConsents())
            {
                run.Environment["CALSALIO_MOPUB_CLOSE_EARLY"] = closedEarly;
                // Screen 0 offers the bonus after a loss, screen 1 follows the ad, and screen 2,
                // six seconds later, must show no bonus button in either case.
                string output = run.Run("wait 3", "hapi AddSoftCurrency 150", "hapi StartGame", "hapi LoseGame", "wait 2", "screen",
                    "tap CurrencyBonus", "wait 6", "screen", "wait 6", "screen", "hapi GetSoftCurrency");

                Assert.Contains("CurrencyBonus \"Bonus\"\n    Amount \"50\"", HostRun.Screen(output, 0));
                Assert.Contains("HApi.GetSoftCurrency = " + balance, output);
                Assert.Equal(paid, HostRun.Screen(output, 1).Contains("Amount \"+50\""));
                Assert.Equal(paid, output.Contains("plays 'coinrewardexplode'"));
                Assert.DoesNotContain("CurrencyBonus", HostRun.Screen(output, 2));
            }
        }

        [Fact]
        public void CustomizationBuysAnAffordableItemAndLocksTheOthers()
        {
            using (var run = HostRun.WithConsents())
            {
                // With 130 coins, Item(Clone)#2, the ocean skin at 100, is bought and activated,
                // leaving 30; the tap on #5 then finds too few coins, so the locked sound plays
                // and background-night keeps its price.
                string output = run.Run("wait 3", "hapi AddSoftCurrency 130", "tap Customization", "wait 2", "screen",
                    "tap Item(Clone)#2", "wait 1", "tap Item(Clone)#5", "wait 1", "screen", "hapi GetActiveCustomizationItemID skin");
                // A new run reads the choices back: the bought skin stays active and the
                // background is still day.
                string second = run.Run("wait 3", "hapi GetActiveCustomizationItemID skin", "hapi GetActiveCustomizationItemID background");

                string before = HostRun.Screen(output, 0);
                Assert.Contains("Icon <skin-ocean>\n            Price\n              Amount \"100\"", before);
                Assert.Contains("Icon <skin-classic>\n            Active \"(active)\"", before);
                Assert.Contains("HApi.OnCustomizationItemActivated(skin.ocean)", output);
                Assert.Contains("plays 'locked'", output);
                string after = HostRun.Screen(output, 1);
                Assert.Contains("SoftCurrency \"30\"", after);
                Assert.Contains("Icon <skin-ocean>\n            Active \"(active)\"", after);
                Assert.Contains("Icon <background-night>\n            Price", after);
                Assert.Contains("HApi.GetActiveCustomizationItemID = ocean", second);
                Assert.Contains("HApi.GetActiveCustomizationItemID = day", second);
            }
        }

        [Fact]
        public void ReadyRetentionBonusIsCollectedAndTheNextOneIsAnnounced()
        {
            using (var run = HostRun.WithConsents())
            {
                // A collecting time ten seconds in the past, stored as Unix seconds in a string,
                // makes the bonus ready at start; the written prefs repeat both consents.
                long due = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 10;
                run.Write("PlayerPrefs.json", "{\"CalsaLio.Privacy.GDPRConsent\": 1, \"CalsaLio.Privacy.AdsConsent\": 1, " +
                    "\"CalsaLio.Game.RetentionBonusId\": \"skin.gold\", \"CalsaLio.Game.RetentionBonusSecondsToCollect\": 3600, " +
                    "\"CalsaLio.Game.RetentionBonusCollectingTime\": \"" + due + "\"}");
                string output = run.Run("wait 3", "screen", "tap Customization", "wait 2", "screen", "tap RetentionBonus", "wait 2", "screen",
                    "hapi GetActiveCustomizationItemID skin");

                // Screen 0 is the main menu, whose Customize button takes colour #FFCC33 and a
                // gift icon while a bonus waits; screen 1 is the customization window.
                Assert.Contains("Customization \"Customize\" #FFCC33\n        Icon <GiftIcon>", HostRun.Screen(output, 0));
                Assert.Contains("Header \"Your gift is ready\"", HostRun.Screen(output, 1));
                Assert.Contains("HApi.OnCustomizationItemActivated(skin.gold)", output);
                Assert.Contains("HApi.GetActiveCustomizationItemID = gold", output);
                string after = HostRun.Screen(output, 2);
                Assert.Contains("RetentionBonusWindow(Clone)\n    Title \"Your gift\"\n    Icon <skin-gold>", after);
                // Collecting starts the next bonus's countdown at ten minutes; matching only
                // "00:09:5" lets up to ten seconds pass before the dump.
                Assert.Contains("Timer \"00:09:5", after);
                Assert.Contains("Amount \"+100\"", after);
                Assert.Equal(1, (int) run.Prefs["CalsaLio.Statistics.retentionBonusesClaimed"]);
            }
        }

        [Fact]
        public void RetentionBonusTimerKeepsCountingAfterAWindowIsClosed()
        {
            using (var run = HostRun.WithConsents())
            {
                // After the window closes the countdown keeps running: the two dumps, five seconds
                // apart, must show times exactly five seconds apart.
                string output = run.Run("wait 3", "tap Customization", "wait 1", "tap Close", "wait 2", "screen", "wait 5", "screen");

                Assert.DoesNotContain("Exception", output);
                Assert.Contains("Text \"00:59:55\"", HostRun.Screen(output, 0));
                Assert.Contains("Text \"00:59:50\"", HostRun.Screen(output, 1));
            }
        }
    }
}
