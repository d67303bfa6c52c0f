/*
 * Command that starts the retention bonus model by calling its Init.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.RetentionBonus.Commands
{
    public class InitRetentionBonusCommand : HCommand
    {
        [Inject] private IRetentionBonusModel retentionBonus;

        public override void Execute()
        {
            retentionBonus.Init();
        }
    }
}
