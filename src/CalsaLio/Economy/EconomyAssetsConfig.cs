/*
 * Asset config creatable from Unity's asset menu, holding the soft-currency icon and a list of
 * per-item icons.
 */
using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Economy
{
    [CreateAssetMenu(fileName = "EconomyAssetsConfig", menuName = "CalsaLio/EconomyAssetsConfig")]
    public class EconomyAssetsConfig : AbstractConfig
    {
        public Sprite softCurrencyIcon;
        public List<CustomizationItemAssetsData> itemsIcons;

        /// <summary>
        /// Appends without checking for an existing entry with the same IDs; the sprite defaults to
        /// null.
        /// </summary>
        public void AddItemIcon(string categoryID, string itemID, Sprite sprite = null)
        {
            var itemAssetsData = new CustomizationItemAssetsData
            {
                id = new CustomizationID(categoryID, itemID),
                icon = sprite
            };
            itemsIcons.Add(itemAssetsData);
        }
    }
}
