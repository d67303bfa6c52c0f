/*
 * Initializes the economy before the economy statistics, because the statistics take the current
 * soft currency as their baseline when they initialize.
 */
using CalsaLio.Economy;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands {
    public class InitEconomyCommand : HCommand {
        [Inject]
        private IEconomyModel economy;
        [Inject]
        private IEconomyStatistics economyStatistics;
        
        public override void Execute() {
            economy.Init();
            economyStatistics.Init();
        }
    }
}
