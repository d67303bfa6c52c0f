/*
 * Contract for soft currency and cosmetic items: a balance with its icon, items keyed by
 * CustomizationID that can be unlocked, activated and looked up, and four signals for currency and
 * item changes.
 */
using CalsaLio.API;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using UnityEngine;

namespace CalsaLio.Economy
{
    public interface IEconomyModel
    {
        OnSoftCurrencySignal         OnSoftCurrency         { get; }
        OnCustomizationUnlockedSignal OnCustomizationUnlocked   { get; }
        OnCustomizationActivatedSignal OnCustomizationActivated  { get; }
        OnCustomizationUnlockFailedSignal OnCustomizationUnlockFailed { get; }

        /// <summary>
        /// The setter is public, so callers change the balance by assigning a new total rather than
        /// through add or spend methods.
        /// </summary>
        int  SoftCurrency     { get; set; }
        Sprite SoftCurrencyIcon { get; }

        void Init();

        bool HasCustomizationItems();
        void SetActiveCustomizationItem(CustomizationID id);
        /// <summary>
        /// Takes a category string rather than a CustomizationID, and returns the ID as a string.
        /// </summary>
        string GetActiveCustomizationItemID(string category);
        void UnlockCustomizationItem(CustomizationID id);
        bool IsCustomizationItemUnlocked(CustomizationID id);
        CustomizationItemData GetCustomizationItem(CustomizationID id);
        Sprite GetCustomizationIcon(CustomizationID id);
    }
}
