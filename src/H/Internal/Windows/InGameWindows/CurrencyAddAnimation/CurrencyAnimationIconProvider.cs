/*
 * Pools coin icons for one reward animation. SpawnIcons creates them disabled under this object,
 * GetCoins hands out inactive ones, and AllDisabled reports when no coin is still flying. An icon
 * counts as free whenever it is inactive in the hierarchy.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace H.Internal.Windows.InGameWindows.CurrencyAddAnimation
{
    public class CurrencyAnimationIconProvider : MonoBehaviour
    {
        [SerializeField]
        private CurrencyAnimationIcon currencyAnimationIconPrefab;

        private List<CurrencyAnimationIcon> icons = new List<CurrencyAnimationIcon>();
        private const int maxCoins = 100;

        public void SpawnIcons(int count)
        {
            // Each call creates at least one and at most 100 icons, and repeated calls add to the
            // pool.
            int limit = Mathf.Clamp(count, 1, maxCoins);

            for (int i = 0; i < limit; i++)
            {
                CurrencyAnimationIcon icon = CreateIcon();
                icons.Add(icon);
                icon.gameObject.SetActive(false);
            }
        }

        private CurrencyAnimationIcon CreateIcon()
        {
            CurrencyAnimationIcon icon = Instantiate(currencyAnimationIconPrefab);
            icon.transform.SetParent(transform, true);
            // Reparenting keeps the world scale, so the local scale is reset to keep icons at
            // prefab size.
            icon.transform.localScale = Vector3.one;

            return icon;
        }

        public List<CurrencyAnimationIcon> GetCoins(int amount)
        {
            List<CurrencyAnimationIcon> availableIcons = icons.Where(x => !x.gameObject.activeInHierarchy).ToList();

            // Returns at most amount icons, and fewer, or an empty list, when not enough are
            // inactive.
            if (availableIcons.Count > amount)
            {
                return availableIcons.Take(amount).ToList();
            }

            return availableIcons;
        }

        public bool AllDisabled()
        {
            // Also true for an empty pool.
            return icons.All(x => !x.gameObject.activeInHierarchy);
        }
    }
}
