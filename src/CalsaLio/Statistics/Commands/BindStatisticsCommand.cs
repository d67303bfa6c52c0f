/*
 * Binds the lifetime, economy and session statistics interfaces to their models as cross-context
 * singletons, so every context reads and updates the same counters.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Statistics.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands {
    public class BindStatisticsCommand : HBindCommand {
        public override void Execute() {
            injectionBinder.Bind<ILifetimeStatistics>().To<LifetimeStatisticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IEconomyStatistics>().To<EconomyStatisticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ISessionStatistics>().To<SessionStatisticsModel>().ToSingleton().CrossContext();
        }
    }
}
