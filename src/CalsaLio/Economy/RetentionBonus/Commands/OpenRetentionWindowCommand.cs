/*
 * Command that opens the retention bonus window for the injected bonus data: it builds a
 * RetentionBonusWindowConstructor from that data, has the factory create the window, and shows it.
 */
using CalsaLio.Economy.RetentionBonus.Data;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Economy.RetentionBonus.Commands
{
    public class OpenRetentionWindowCommand : HCommand
    {
        [Inject] private WindowFactory windowFactory;
        [Inject] private IRetentionBonusData bonusData;

        public override void Execute()
        {
            var constructor = new RetentionBonusWindowConstructor(bonusData);
            windowFactory.CreateWindow<RetentionBonusWindow,
                RetentionBonusWindowConstructor>(constructor).Show();
        }
    }
}
