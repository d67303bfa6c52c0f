/*
 * Config asset base class that holds a serialized list of ProductInfo entries and offers a lookup
 * returning the first entry that matches a caller's predicate. CustomProductsConfig and
 * SharedProductsConfig add nothing but their asset-menu entries, so both kinds of asset share the
 * same lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Purchases.Implementation;
using UnityEngine;

namespace CalsaLio.Purchases.Implementation.Configs {
    public abstract class AbstractProductsConfig : AbstractConfig {
        [SerializeField]
        public List<ProductInfo> products;

        protected AbstractProductsConfig() { }

        #region Methods

        /// <summary>
        /// Returns null when the list is null or empty and also when no entry matches, so callers
        /// must check for null.
        /// </summary>
        public ProductInfo GetProductFirstBasedOnPredicate(Func<ProductInfo, bool> predicate) {
            ProductInfo product = null;
            if (products != null && products.Count > 0) {
                product = products.FirstOrDefault(predicate);
            }

            return product;
        }

        #endregion
    }

    [CreateAssetMenu(fileName = "CustomProductsConfig.asset", menuName = "CalsaLio/Purchases/CustomProductsConfig")]
    public class CustomProductsConfig : AbstractProductsConfig { }

    [CreateAssetMenu(fileName = "SharedProductsConfig.asset", menuName = "CalsaLio/Purchases/SharedProductsConfig")]
    public class SharedProductsConfig : AbstractProductsConfig { }
}
