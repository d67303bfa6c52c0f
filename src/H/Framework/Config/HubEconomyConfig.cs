/*
 * Inspector-authored hub economy data: the hard currency icon, the login bonus amount and the hard
 * currency shop items, read through getters.
 */
namespace H.Framework.Config {
    using System.Collections.Generic;
    using UnityEngine;

    [CreateAssetMenu(fileName = "HubEconomyConfig.asset", menuName = "Dorrania/Config/HubEconomyConfig")]
    public class HubEconomyConfig : CalsaLio.Config.AbstractConfig {
        [SerializeField]
        private Sprite hardCurrencyIcon;

        [SerializeField]
        private int facebookLoginCurrencyBonus;

        [SerializeField]
        private List<HardCurrencyShopItem> hardCurrencyShopItems = new List<HardCurrencyShopItem>();

        /// <summary>
        /// Returns the same list instance Unity serializes, so adding or removing items through it
        /// changes the config.
        /// </summary>
        public List<HardCurrencyShopItem> HardCurrencyShopItems {
            get { return hardCurrencyShopItems; }
        }

        public Sprite HardCurrencyIcon {
            get { return hardCurrencyIcon; }
        }

        public int FacebookLoginCurrencyBonus {
            get { return facebookLoginCurrencyBonus; }
        }
    }
}
