/*
 * Builds every analytics event with a shared set of player and session fields. The values are read
 * from the injected models at each call, so they reflect the moment the event is created. Commands
 * then add their own category tags and value to the returned event.
 */
using CalsaLio.Analytics.Extensions;
using CalsaLio.Auth;
using CalsaLio.Config;
using CalsaLio.Database;
using CalsaLio.Economy;
using CalsaLio.Profile;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using JetBrains.Annotations;

namespace CalsaLio.Analytics {
    [UsedImplicitly]
    public class AnalyticsEventFactory {
        [Inject] private IAuthService auth;
        [Inject] private ILifetimeStatistics lifestimeStats;
        [Inject] private IEconomyStatistics economyStats;
        [Inject] private IProfileModel profile;
        [Inject] private IConfigService config;
        [Inject] private IEconomyModel economy;
        [Inject] private IScoreModel score;

        public AnalyticsEvent CreateEvent(string eventName) {
            // Fourteen parameters: the SKU from the analytics config, user ID and its type,
            // session count, avatar, nickname, connection state, soft currency, best score, tap
            // and game counts, gifts claimed, and soft currency added and spent.
            return AnalyticsEvent.Create(eventName)
                .Parameter("sku", config.GetConfig<AnalyticsConfig>().HBI.sku)
                .Parameter("id", auth.UserID)
                .Parameter("id_type", auth.GetUserIDType())
                .Parameter("sessions", lifestimeStats.SessionsCount)
                .Parameter("avatar_id", profile.Avatar)
                .Parameter("nickname", profile.Nickname)
                .Parameter("online", ConnectionMonitor.IsConnected)
                .Parameter("chips", economy.SoftCurrency)
                .Parameter("best_score", score.BestScore)
                .Parameter("taps", lifestimeStats.TapsCount)
                .Parameter("games", lifestimeStats.GamesPlayed)
                .Parameter("gifts_claimed", economyStats.RetentionBonusesClaimed)
                .Parameter("chips_added", economyStats.SoftCurrencyBalance.added)
                .Parameter("chips_spent", economyStats.SoftCurrencyBalance.spent);
        }
    }
}
