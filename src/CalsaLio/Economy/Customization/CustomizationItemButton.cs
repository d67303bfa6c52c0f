/*
 * Button for one customization item, kept consistent by its property setters. Setting Price writes
 * the label, and setting IsUnlocked re-evaluates the price group and clears the retention-bonus
 * display. Initialize assigns the item's ID and raises OnInitialization, so a listener can fill
 * the view through SetView and the other setters.
 */
using CalsaLio.API;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationItemButton : HButton
    {
        [Header("Item description objects")]
        [SerializeField]
        private GameObject itemDescriptionParent;
        [SerializeField]
        private Image itemIcon;
        [SerializeField]
        private GameObject priceGroup;
        [SerializeField]
        private Text priceField;
        [SerializeField]
        private GameObject currentlyActiveSign;
        
        [Header("Retention bonus objects")]
        [SerializeField]
        private GameObject retentionBonusParent;

        private int price;
        private bool isUnlocked;

        public CustomizationID ID { get; private set; }
        
        private int Price
        {
            get { return price; }
            set
            {
                price = value;
                priceField.text = price.ToString("0");

                RefreshPriceVisibility();
            }
        }

        public bool IsUnlocked
        {
            get { return isUnlocked; }
            set
            {
                isUnlocked = value;
                RefreshPriceVisibility();
                // Setting this always turns the bonus display off, so SetRetentionBonusStatus must
                // be called afterwards to show a bonus.
                SetRetentionBonusStatus(false);
            }
        }
        
        public event UnityAction<CustomizationID> OnInitialization;

        public void Initialize(string categoryID, string itemID)
        {
            ID = new CustomizationID { categoryID = categoryID, itemID = itemID };
            OnInitialization.Dispatch(ID);
        }

        /// <summary>
        /// IsUnlocked is set last, so the final visibility check sees both new values and any bonus
        /// display is cleared.
        /// </summary>
        public void SetView(Sprite icon, int price, bool unlocked)
        {
            SetIcon(icon);
            Price = price;
            IsUnlocked = unlocked;
        }

        private void RefreshPriceVisibility()
        {
            // The price shows only for a positive price on a locked item: price 50 while locked
            // shows it, while price 0 or an unlocked item hides it.
            var shouldSeePrice = Price > 0 && !IsUnlocked;
            priceGroup.SetActive(shouldSeePrice);
        }

        private void SetIcon(Sprite sprite)
        {
            itemIcon.sprite = sprite;
        }

        public void SetCurrentlyActive(bool isActive)
        {
            currentlyActiveSign.SetActive(isActive);
        }

        public void SetRetentionBonusStatus(bool isBonus)
        {
            // The bonus group replaces the description only while the item is locked; with isBonus
            // true on an unlocked item, the description still shows.
            var shouldShowBonus = isBonus && !IsUnlocked;
            retentionBonusParent.SetActive(shouldShowBonus);
            itemDescriptionParent.SetActive(!shouldShowBonus);
        }
    }
}
