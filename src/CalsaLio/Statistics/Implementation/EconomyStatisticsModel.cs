/*
 * Tracks how much soft currency has been added and spent by comparing each new balance from the
 * economy's change signal with the last balance seen. The totals live in IntPP and CustomPP fields
 * keyed under a shared prefix. Init must run after the economy is initialized, because it takes
 * the starting balance as its baseline and only then subscribes.
 */
using CalsaLio.Economy;
using CalsaLio.Statistics.API;
using CalsaLio.Statistics.Structs;
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Statistics.Implementation {
    public class EconomyStatisticsModel : IEconomyStatistics {
        private const string KEY_BASE = "CalsaLio.Statistics.";

        /// <summary>
        /// Each key is KEY_BASE plus the field name, so renaming a field changes its key.
        /// </summary>
        private readonly IntPP retentionBonusesClaimed = new IntPP(KEY_BASE + nameof(retentionBonusesClaimed), 0);
        private readonly CustomPP<SoftCurrencyBalance> softCurrencyBalance =
            new CustomPP<SoftCurrencyBalance>(KEY_BASE + nameof(softCurrencyBalance), new SoftCurrencyBalance());

        [Inject]
        private IEconomyModel economy;
        
        private int lastSoftCurrencyAmount;
        
        #region Properties

        public int RetentionBonusesClaimed {
            get => retentionBonusesClaimed;
            set => retentionBonusesClaimed.Value = value;
        }
        
        public SoftCurrencyBalance SoftCurrencyBalance {
            get => softCurrencyBalance;
            set => softCurrencyBalance.Value = value;
        }

        #endregion

        #region IEconomyStatistics Methods

        public void Init() {
            lastSoftCurrencyAmount = economy.SoftCurrency;
            economy.OnSoftCurrency.AddListener(OnSoftCurrencyChange);
        }

        #endregion

        #region Methods

        private void OnSoftCurrencyChange(int amount) {
            var currentStructValue = SoftCurrencyBalance;
            // Example: with a last balance of 100, a new balance of 130 adds 30 to added, and a
            // new balance of 90 adds 10 to spent. A change of 0 goes to the spent branch and adds
            // nothing.
            var amountChange = amount - lastSoftCurrencyAmount;
            if (amountChange > 0) {
                currentStructValue.added += amountChange;
            } else {
                currentStructValue.spent += UnityEngine.Mathf.Abs(amountChange);
            }

            SoftCurrencyBalance = currentStructValue;
            lastSoftCurrencyAmount = amount;
        }

        #endregion
    }
}
