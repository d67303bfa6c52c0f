/*
 * Startup command that builds the shared Firebase app from the injected FirebaseConfig.
 */
using CalsaLio.Config;

namespace CalsaLio.Firebase
{
    public class CreateFirebaseAppCommand : Strange.HCommand
    {
        [Inject]
        private IConfigService config;

        public override void Execute()
        {
            HFirebaseApp.Create(config.GetConfig<FirebaseConfig>());
        }
    }
}
