/*
 * Contract for a currency bonus with an Amount, a status refresh and a collect call, plus signals
 * for collecting and status changes.
 */

namespace CalsaLio.Economy.Currency.Bonus
{
    public interface ICurrencyBonusModel
    {
        CollectCurrencyBonusSignal      OnCollect       { get; }
        OnCurrencyBonusStatusSignal   OnStatusChanged { get; }

        int Amount { get; }
        
        void Init();
        void RefreshStatus();
        void Collect();
    }
}
