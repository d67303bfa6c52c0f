/*
 * Runs IConfigService.Init as one command step, loading configs and starting remote fetches.
 */
using CalsaLio.Strange;

namespace CalsaLio.Config
{
    public class InitConfigCommand : HCommand
    {
        [Inject]
        private IConfigService config;

        public override void Execute()
        {
            config.Init();
        }
    }
}
