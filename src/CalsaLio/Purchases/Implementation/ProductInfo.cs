/*
 * Serializable description of one in-app product. It holds store-specific ids, a Unity IAP
 * ProductType, a ProductIdType and inspector-wired UnityEvents for purchase and expiry; ShopId
 * picks the id to use for the running platform.
 */
using System;
using CalsaLio.Purchases.API;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;

namespace CalsaLio.Purchases.Implementation {
    [Serializable]
    public class ProductInfo {
        [SerializeField]
        private string productId;
        [SerializeField]
        private string appleProductId;
        [SerializeField]
        private string googleProductId;
        [SerializeField]
        private UnityEvent onPurchasedAction = new UnityEvent();
        [SerializeField]
        private UnityEvent onExpiredAction = new UnityEvent();

        public ProductType type;
        public ProductIdType idType;

        public UnityEvent OnPurchasedAction => onPurchasedAction;
        public UnityEvent OnExpiredAction => onExpiredAction;

        /// <summary>
        /// Resolution order is the platform id first (Google on Android, Apple on iPhone, none
        /// elsewhere). If that is empty, productId is used, but only for Custom; otherwise
        /// the enum name is returned. Example: on Android with no googleProductId and idType NoAds,
        /// the result is "NoAds".
        /// </summary>
        public string ShopId {
            get {
                var shopId = string.Empty;
                if (Application.platform == RuntimePlatform.Android) {
                    shopId = googleProductId;
                } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                    shopId = appleProductId;
                }

                if (string.IsNullOrEmpty(shopId)) {
                    if (!string.IsNullOrEmpty(productId) && idType == ProductIdType.Custom) {
                        return productId;
                    }

                    return idType.ToString();
                }

                return shopId;
            }
        }
    }
}
