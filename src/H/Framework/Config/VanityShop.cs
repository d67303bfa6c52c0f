/*
 * Serializable shop section holding a category id, an optional display name for that category, and
 * its items.
 */
namespace H.Framework.Config {
    using System.Collections.Generic;
    using UnityEngine;

    [System.Serializable]
    public class VanityShop {
        [SerializeField]
        private List<VanityShopItem> vanityItemsShopList = new List<VanityShopItem>();
        [SerializeField]
        private string itemsCategory = string.Empty;
        [SerializeField]
        private string itemsCategoryName = string.Empty;

        public List<VanityShopItem> VanityItemsShopList {
            get { return vanityItemsShopList; }
        }

        public string ItemsCategory {
            get { return itemsCategory; }
        }
        /// <summary>
        /// Falls back to ItemsCategory when the display name is null or empty; with itemsCategory
        /// "hats" and no name set, it returns "hats".
        /// </summary>
        public string ItemsCategoryName {
            get {
                if (string.IsNullOrEmpty(itemsCategoryName)) {
                    return itemsCategory;
                }

                return itemsCategoryName;
            }
        }
    }
}
