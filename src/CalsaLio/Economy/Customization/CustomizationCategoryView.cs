/*
 * Container for one category's item buttons. It holds the button prefab that the window
 * constructor clones and exposes its own transform as their parent.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationCategoryView : View
    {
        public CustomizationItemButton itemButtonPrefab;

        private Transform categoryTransform;
        public Transform CategoryTransform
        {
            get
            {
                // Caches the component's transform on first access.
                if (categoryTransform == null)
                {
                    categoryTransform = transform;
                }
                return categoryTransform;
            }
        }
    }
}
