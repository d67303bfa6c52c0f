/*
 * Binds the config change signal, ConfigService and the Firebase remote config service as
 * cross-context singletons, so every context shares one instance of each.
 */
using CalsaLio.Strange;

namespace CalsaLio.Config
{
    public class BindConfigCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnConfigChangeSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<IConfigService>().To<ConfigService>().ToSingleton().CrossContext();
            injectionBinder.Bind<IRemoteConfigService>().To<FirebaseRemoteConfigService>().ToSingleton().CrossContext();
        }
    }
}
