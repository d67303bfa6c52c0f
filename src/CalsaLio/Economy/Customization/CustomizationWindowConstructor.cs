/*
 * Fills the customization window from the economy config. Construct maps each category id to its
 * item ids, then hands the build to a coroutine so the list is spread over frames. A separator
 * goes before every category but the first, then comes the category view, then one item button per
 * frame. Each button receives its category and item id through Initialize; filling in icons and
 * prices is left to whatever listens to it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Utils;
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationWindowConstructor : IWindowConstructor<CustomizationWindow>
    {
        [Inject]
        private IConfigService configService;
        
        public void Construct(CustomizationWindow window)
        {
            var customizationIds = GetCustomizationIds();
            // Returns before the list is complete; the buttons appear over the following frames.
            CoroutineManager.StartCoroutine(Build(window, customizationIds));
        }

        private Dictionary<string, List<string>> GetCustomizationIds()
        {
            var economyConfig = configService.GetConfig<EconomyConfig>();
            
            var customizationCategories = economyConfig.itemCategories;
            // ToDictionary throws if two categories share an id.
            return customizationCategories.ToDictionary(q => q.id,
                q => GetItemsIds(q.items));
        }

        private List<string> GetItemsIds(IEnumerable<CustomizationItemData> itemsData)
        {
            return itemsData.Select(q => q.id).ToList();
        }
        
        private IEnumerator Build(CustomizationWindow window, Dictionary<string, List<string>> customizationIds)
        {
            var isFirstCategory = true;
            
            foreach (var categoryEntry in customizationIds)
            {
                if (isFirstCategory)
                {
                    isFirstCategory = false;
                }
                else
                {
                    Object.Instantiate(window.breakingLinePrefab, window.listTransform);
                }
                
                // One frame is yielded per category and one per item: two categories of 3 and 2
                // items take 7 frames and get one separator.
                yield return null;

                var categoryView = Object.Instantiate(window.itemsCategoryPrefab, window.listTransform);

                var categoryId = categoryEntry.Key;
                var itemIds = categoryEntry.Value;
                yield return BuildCategory(categoryView, categoryId, itemIds);
            }
        }

        private IEnumerator BuildCategory(CustomizationCategoryView categoryView, string categoryId, IEnumerable<string> itemIds)
        {
            foreach (var itemId in itemIds)
            {
                CreateItemButton(categoryView, categoryId, itemId);
                yield return null;
            }
        }

        private void CreateItemButton(CustomizationCategoryView categoryView, string categoryId, string itemId)
        {
            var itemButton = Object.Instantiate(categoryView.itemButtonPrefab, categoryView.CategoryTransform);
            itemButton.Initialize(categoryId, itemId);
        }
    }
}
