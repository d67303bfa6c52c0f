/*
 * Adds one to the lifetime games-played counter kept by the lifetime statistics model.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands {
    public class UpdateGamesPlayedCommand : HCommand {
        [Inject]
        private ILifetimeStatistics lifetimeStatistics;
        public override void Execute() {
            lifetimeStatistics.GamesPlayed++;
        }
    }
}
