/*
 * Signals for the retention bonus: one for a collected bonus, one for a change to the pending
 * bonus (this may carry null), and one for remaining-seconds ticks.
 */
using CalsaLio.Economy.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.Economy.RetentionBonus
{
    public class RetentionBonusCollectedSignal : HSignal<IRetentionBonusData>
    {
        
    }
    
    public class RetentionBonusChangedSignal : HSignal<IRetentionBonusData>
    {
        
    }
    
    public class RetentionBonusTimerUpdateSignal : HSignal<int> { }
}
