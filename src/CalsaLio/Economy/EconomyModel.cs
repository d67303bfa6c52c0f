/*
 * Keeps the player's soft currency and customization items in HPlayerPrefs and hands them to the
 * rest of the game through IEconomyModel. Init must run first: it loads both configs, reads or
 * creates the JSON-backed CustomizationSave, and then gives every category that has no active item
 * its default item. Activation goes through SetActiveCustomizationItem, which uses an item
 * directly if it is already unlocked and otherwise tries to buy it with soft currency through
 * TryBuyItem. Every change to the currency or the save is written back at once and announced
 * through the injected signals.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Customization;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Economy
{
    [UsedImplicitly]
    public class EconomyModel : IEconomyModel
    {
        [Inject] private IConfigService config;
        
        /// <summary>
        /// PlayerPrefs key for the currency balance, which is kept as a plain int.
        /// </summary>
        private const string SOFT_CURRENCY_KEY = "CalsaLio.Game.SoftCurrency";
        /// <summary>
        /// PlayerPrefs key for the whole CustomizationItemsSave, which is stored as a single JSON
        /// string.
        /// </summary>
        private const string CUSTOMIZATION_ITEMS_SAVE_KEY = "CalsaLio.Game.CustomizationItems";
        
        private EconomyConfig economyConfig;
        private EconomyAssetsConfig economyAssetsConfig;
        
        // Public signals
        [Inject] public Currency.OnSoftCurrencySignal OnSoftCurrency { get; private set; }
        [Inject] public Customization.OnCustomizationUnlockedSignal OnCustomizationUnlocked { get; private set; }
        [Inject] public Customization.OnCustomizationActivatedSignal OnCustomizationActivated { get; private set; }
        [Inject] public Customization.OnCustomizationUnlockFailedSignal OnCustomizationUnlockFailed { get; private set; }
        
        // Currency
        public int SoftCurrency
        {
            // Reads storage on every access and returns 0 while the key is absent, so no cached
            // balance can drift from what is saved.
            get => HPlayerPrefs.GetInt(SOFT_CURRENCY_KEY, 0);
            set
            {
                HPlayerPrefs.SetInt(SOFT_CURRENCY_KEY, value);
                // The setter dispatches on every write, so a compound update such as `SoftCurrency
                // -= price` reads once, saves once and signals once with the new balance.
                OnSoftCurrency.Dispatch(value);
            }
        }
        
        /// <summary>
        /// Returns null when the assets config was not found, so callers must allow for a missing
        /// icon.
        /// </summary>
        public Sprite SoftCurrencyIcon => economyAssetsConfig == null ? null : economyAssetsConfig.softCurrencyIcon;
        
        // Customization save
        public CustomizationItemsSave CustomizationSave { get; private set; }

        public void Init()
        {
            Debug.Log("[Economy] Initializing...");
            
            economyConfig = config.GetConfig<EconomyConfig>();
            economyAssetsConfig = config.GetConfig<EconomyAssetsConfig>();
            
            // Runs after both configs load and creates the save first, because
            // TryInitializeDefaultItems needs economyConfig and also reads active items from
            // CustomizationSave.
            InitializeSave();
            TryInitializeDefaultItems();
        }

        private void InitializeSave()
        {
            if (HPlayerPrefs.HasKey(CUSTOMIZATION_ITEMS_SAVE_KEY))
            {
                var json = HPlayerPrefs.GetString(CUSTOMIZATION_ITEMS_SAVE_KEY, string.Empty);
                // A save that already exists is restored as is; a fresh CustomizationItemsSave is
                // created only when the key has never been written.
                CustomizationSave = JsonUtility.FromJson<CustomizationItemsSave>(json);
            }
            else
            {
                CustomizationSave = new CustomizationItemsSave();
            }
        }

        private void TryInitializeDefaultItems()
        {
            // Without an economy config there is no category data, so no defaults are granted.
            if (economyConfig == null) return;
            
            List<CustomizationCategoryData> customizationCategories = economyConfig.itemCategories;

            foreach (CustomizationCategoryData category in customizationCategories)
            {
                string currentItemID = GetActiveCustomizationItemID(category.id);
                    
                // Only a category with no active item and at least one item gets its default, so a
                // choice the player made earlier is never replaced on a later launch.
                if (string.IsNullOrEmpty(currentItemID) && category.items.Count > 0)
                {
                    CustomizationItemData defaultItem = category.items[category.defaultItemIndex];
                    CustomizationID id = new CustomizationID()
                    {
                        categoryID = category.id,
                        itemID = defaultItem.id
                    };
                    
                    // The item is unlocked before it is activated so that
                    // SetActiveCustomizationItem finds it unlocked and never calls TryBuyItem,
                    // which means the default is free whatever its price.
                    UnlockCustomizationItem(id);
                    SetActiveCustomizationItem(id);
                }
            }
        }

        /// <summary>
        /// Returns true only when the config is loaded and at least one category has items; the
        /// retention bonus model uses this to decide whether item bonuses apply.
        /// </summary>
        public bool HasCustomizationItems() =>
            economyConfig != null && economyConfig.itemCategories.Any(q => q.items.Count > 0);

        public void SetActiveCustomizationItem(CustomizationID id)
        {
            // The || stops early, so an item that is already unlocked is activated without a
            // purchase attempt; if the purchase fails, nothing is saved or activated.
            if (IsCustomizationItemUnlocked(id) || TryBuyItem(id))
            {
                CustomizationSave.SetActiveItem(id);
                SaveMyCusotomizationItems();
                
                OnCustomizationActivated.Dispatch(id);
            }
        }

        public CustomizationItemData GetCustomizationItem(CustomizationID id)
        {
            // Returns null when no config is loaded; otherwise the lookup is left to the config.
            return economyConfig == null ? null : economyConfig.GetItemData(id);
        }

        public Sprite GetCustomizationIcon(CustomizationID id)
        {
            if (economyAssetsConfig == null) return null;

            // Picks the first icon entry whose id equals the requested one, and returns null when
            // there is no match.
            var item = economyAssetsConfig.itemsIcons.FirstOrDefault(q => q.id.Equals(id));
            return item != null ? item.icon : null;
        }

        public string GetActiveCustomizationItemID(string category)
        {
            var id = CustomizationSave.GetActiveItem(category);
            // An empty string means the category has no active item, which is the case that
            // TryInitializeDefaultItems checks for.
            return id != null ? id.itemID : string.Empty;
        }
        
        private bool TryBuyItem(CustomizationID id)
        {
            if (economyConfig == null) return false;
            
            var itemData = economyConfig.GetItemData(id);
            if (itemData == null) return false;
            
            var price = itemData.price;
            // Free items always pass. Example: with price 50 and a balance of 120, the item is
            // unlocked and the balance drops to 70; with a balance of 40, the purchase fails.
            if (price == 0 || SoftCurrency >= price)
            {
                UnlockCustomizationItem(id);
                // The unlock is saved and signalled before the currency is taken, so
                // OnCustomizationUnlocked fires before OnSoftCurrency.
                SoftCurrency -= price;
                return true;
            }
            
            // On failure nothing is saved; listeners learn about it only through this signal.
            OnCustomizationUnlockFailed.Dispatch(id);
            return false;
        }

        public void UnlockCustomizationItem(CustomizationID id)
        {
            // Unlocking the same item again does nothing, so the save is not rewritten and no
            // second unlock signal is sent.
            if (!CustomizationSave.HasItemUnlocked(id))
            {
                CustomizationSave.SetItemUnlocked(id);    
                SaveMyCusotomizationItems();
                OnCustomizationUnlocked.Dispatch(id);
            }
        }

        public bool IsCustomizationItemUnlocked(CustomizationID id)
        {
            return CustomizationSave.HasItemUnlocked(id);
        }

        private void SaveMyCusotomizationItems()
        {
            // The whole save is serialized and stored each time, not only the entry that changed.
            var json = JsonUtility.ToJson(CustomizationSave);
            HPlayerPrefs.SetString(CUSTOMIZATION_ITEMS_SAVE_KEY, json);
        }
    }
}
