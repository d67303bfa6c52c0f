/*
 * Serializable shop entry with an icon, an id and a price; Price can be changed only from inside
 * this assembly.
 */
namespace H.Framework.Config {
    using System;
    using UnityEngine;

    [Serializable]
    public class VanityShopItem {
        [SerializeField]
        private Sprite icon;
        [SerializeField]
        private string id = "com.hb.[gameName].[itemName].[#]";
        /// <summary>
        /// EconomyModule.CanBuyItem compares the wallet's GameCurrency against this value using
        /// &gt;=.
        /// </summary>
        [SerializeField]
        private int price = -1;

        public Sprite Icon {
            get { return icon; }
        }

        public string ID {
            get { return id; }
        }

        public int Price {
            get { return price; }
            internal set { price = value; }
        }
    }
}
