/*
 * Keeps one customization item button in step with the economy model. When the button is
 * initialized with an ID, and again whenever the economy config changes, it pulls the item's
 * price, icon and unlocked state. It also checks whether the item is the active one in its
 * category and whether it is a retention-bonus item. Unlock, activation and unlock-failure signals
 * reach every button, so each handler filters by the button's own ID or category. Every
 * subscription made in OnRegister is undone in OnRemove.
 */
using CalsaLio.API;
using CalsaLio.Audio.API;
using CalsaLio.Config;
using CalsaLio.Economy.RetentionBonus;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationItemMediator : HButtonMediator<CustomizationItemButton>
    {
        [Inject]
        private IEconomyModel economy;
        [Inject]
        private IRetentionBonusModel retentionBonus;
        [Inject]
        private IConfigService configService;
        [Inject]
        private IAudioPlayerModel audioPlayer;

        public override void OnRegister()
        {
            base.OnRegister();
            view.OnInitialization += OnViewInitialization;
            
            economy.OnCustomizationUnlocked.AddListener(OnCustomizationItemUnlocked);
            economy.OnCustomizationActivated.AddListener(OncustomizationItemActivated);
            economy.OnCustomizationUnlockFailed.AddListener(OnCustomizationItemUnlockFailed);

            var config = configService.GetConfig<EconomyConfig>();
            config.OnChanged += OnConfigUpdate;
        }

        private void OnConfigUpdate(CalsaLio.Config.AbstractConfig config)
        {
            // Reapplies the whole view for the current ID, so values derived from the config are
            // refreshed.
            OnViewInitialization(view.ID);
        }

        private void OnViewInitialization(CustomizationID customizationId)
        {
            var itemData = economy.GetCustomizationItem(customizationId);
            var icon = economy.GetCustomizationIcon(customizationId);
            
            view.SetView(icon, itemData.price, economy.IsCustomizationItemUnlocked(customizationId));
            
            var activeItemID = economy.GetActiveCustomizationItemID(customizationId.categoryID);
            // Compares, as strings, the category's active item id with this button's item id.
            view.SetCurrentlyActive(activeItemID == customizationId.itemID);

            var isRetentionBonus = retentionBonus.IsItemInRetentionBonus(customizationId);
            view.SetRetentionBonusStatus(isRetentionBonus);
        }

        private void OnCustomizationItemUnlocked(CustomizationID itemIdentifier)
        {
            // Every button hears every unlock; only the one whose ID equals the signal's reacts.
            var isMatchingId = view.ID.Equals(itemIdentifier);
            if (isMatchingId)
            {
                view.IsUnlocked = true;
            }
        }

        private void OncustomizationItemActivated(CustomizationID itemIdentifier)
        {
            // Buttons in the activated category update together: the matching item turns its sign
            // on and its siblings turn theirs off, while other categories are left alone.
            if (view.ID.categoryID == itemIdentifier.categoryID)
            {
                view.SetCurrentlyActive(view.ID.itemID == itemIdentifier.itemID);
            }
        }
        
        private void OnCustomizationItemUnlockFailed(CustomizationID itemIdentifier)
        {
            var isMatchingId = view.ID.Equals(itemIdentifier);
            if (isMatchingId)
            {
                audioPlayer.PlaySfx(SfxType.Locked);
            }
        }
        
        protected override void OnClick()
        {
            var isUnlocked = economy.IsCustomizationItemUnlocked(view.ID);
            var canUnlock = !retentionBonus.IsItemInRetentionBonus(view.ID);

            // Only a locked item that is in the retention bonus ignores the click; a locked item
            // outside the bonus is still passed to the economy.
            if (isUnlocked || canUnlock)
            {
                economy.SetActiveCustomizationItem(view.ID);
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
            view.OnInitialization -= OnViewInitialization;
            
            economy.OnCustomizationUnlocked.RemoveListener(OnCustomizationItemUnlocked);
            economy.OnCustomizationActivated.RemoveListener(OncustomizationItemActivated);
            economy.OnCustomizationUnlockFailed.RemoveListener(OnCustomizationItemUnlockFailed);
            
            // The config is fetched again here, so the handler is detached only if GetConfig
            // returns the same instance as in OnRegister.
            var config = configService.GetConfig<EconomyConfig>();
            config.OnChanged -= OnConfigUpdate;
        }
    }
}
